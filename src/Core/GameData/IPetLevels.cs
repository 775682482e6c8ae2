/*
 * Pet level table with a typed pet level lookup; a single public GetSkillsDescription in an
 * implementing class satisfies both this declaration and the inherited one.
 */
namespace GALDETRO.Core.GameData
{
    public interface IPetLevels : IObjectLevels
    {


        string[] GetSkillsDescription(int level);
        IPetLevelInfo GetPetLevelInfo(int level);
    }

}
