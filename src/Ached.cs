// Achievement IDs by name, for GameMaster.GrantAchievement(int).
public static class Ached
{
    // the one free ID among the villager-quest feats 19 to 36
    public const int GOT_DUMPED = 22;
    // the reviving of the sword spirit (GameMaster.OATHBIND_REVIVAL), the next free ID after those feats
    public const int OATHBIND = 37;
}
