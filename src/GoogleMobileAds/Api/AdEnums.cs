namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The gender values for publisher provided audience gender.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    };

    /// <summary>
    /// Outcome a custom purchase reports through ICustomInAppPurchase.RecordResolution.
    /// </summary>
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }

    /// <summary>
    /// The position of the banner ad.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
