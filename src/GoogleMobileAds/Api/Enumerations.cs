namespace GoogleMobileAds.Api
{
    // Enum representing the gender of the user.
    public enum Gender
    {
        // Unknown.
        Unknown, // Default

        // Male.
        Male,

        // Female.
        Female,
    }

    /// <summary>
    /// CustomTemplate is the only member, so it is also the default value, 0.
    /// </summary>
    public enum NativeAdType
    {
        // Another network's Native ad.
        CustomTemplate
    }
}
