/*
 * Level table contract: a level count, with level info and skill descriptions looked up by level
 * number.
 */
namespace GALDETRO.Core.GameData
{
    public interface IObjectLevels
    {
        int LevelsCount { get; }

        ILevelInfo GetLevelInfo(int level);
        string[] GetSkillsDescription(int level);
    }

}
