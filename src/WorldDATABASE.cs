// GameMaster.StoryCutscenes.cs imports this with `using static`; it uses nothing from it (every
// name it uses is defined by GameMaster, SaveSystem, UI or AudioManager).
public static class WorldDATABASE
{
}
