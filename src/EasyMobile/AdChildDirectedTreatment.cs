namespace EasyMobile
{
    /// <summary>
    /// Child directed treatment.
    /// </summary>
    public enum AdChildDirectedTreatment
    {
        /// <summary>
        /// Let the platform decide.
        /// </summary>
        Unspecified,

        /// <summary>
        /// Indicates that the ad request should be handled as child-directed. 
        /// </summary>
        Yes,

        /// <summary>
        /// Indicates that the ad request should not be handled as child-directed. 
        /// </summary>
        No
    };
}
