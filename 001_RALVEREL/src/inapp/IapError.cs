namespace inapp
{
    /// <summary>
    /// Why a purchase failed; a value other than NoErr is shown by name after the failure message.
    /// </summary>
    public enum IapError
    {
        NoErr = 0,
        ExceptionMembershipPurchase,
        FetchAdditionalProductsErr,
        Purchase_Subscription_Step1_REQErr,
    }
}
