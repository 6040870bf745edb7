// PlayerCharacter.9.cs imports this namespace but uses nothing from it (every name it uses is global).
namespace textAssets
{
}
