namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// A level that also describes its skills, one line each.
    /// </summary>
    public interface IDescribedLevelInfo : ILevelInfo
    {
        string[] SkillsDescription { get; }
    }
}
