namespace GALDETRO.Core.Gameplay.Skill {

	/// <summary>
	/// Holding a list of ISkill
	/// </summary>
	public interface ISkillManager {

		/// <summary>
		/// Return an instance of ISkill, this is the only way to get an instance.
		/// Skill instance will contain a list of behaviour that need to be initialized
		/// before use skill.
		/// </summary>
		/// <param name="skillPrototype">Skill used to create new instance if no instances
		/// have been created before.</param>
		/// <returns>An ISkill instance.</returns>
		ISkill GetInstantiatedSkill(ISkill skillPrototype);
		
		/// <summary>
		/// Returns all top level instantiated skills.
		/// </summary>
		/// <returns>All top level instantiated skills.</returns>
		ISkill[] GetAllInstantiatedSkills();

	}

}
