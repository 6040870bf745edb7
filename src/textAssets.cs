// PlayerCharacter.Triggers.cs imports this namespace but uses nothing from it (every name it uses is global).
namespace textAssets
{
}
