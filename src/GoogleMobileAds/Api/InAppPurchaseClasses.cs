namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;


    /// <summary>
    /// Receives a purchase to handle; its outcome is reported back through
    /// ICustomInAppPurchase.RecordResolution.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// IsValidPurchase filters SKUs, and completed results arrive in ProcessCompletedInAppPurchase.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// The events raised for custom in app purchases.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        string ProductId { get; }

        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// The Internal ProcessPurchase Object
    /// </summary>
    public interface IInAppPurchaseResult
    {
        string ProductId { get; }

        void FinishPurchase();
    }
}
