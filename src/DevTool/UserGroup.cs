namespace GALDETRO.DevTool {

    /// <summary>
    /// Groups of users working with the dev tools.
    /// </summary>
    public enum UserGroup {
        /// <summary>
        /// The numbers are set explicitly and are not in member order, so keep each member's value
        /// when editing.
        /// </summary>
        Coder = 0,
        LeadDesigner = 1,
        Artist = 2,
        Unknown = 3,
        /// <summary>
        /// Added after Unknown and given the next free value, 4.
        /// </summary>
        JuniorDesigner = 4
    }

}
