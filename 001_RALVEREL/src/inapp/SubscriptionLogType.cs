namespace inapp
{
    /// <summary>
    /// Kind of a subscription/purchase log entry; IapLogger sends its name (ToString) as the
    /// log type of the sub-history API. No code names a value yet, so none is declared.
    /// </summary>
    public enum SubscriptionLogType
    {
    }
}
