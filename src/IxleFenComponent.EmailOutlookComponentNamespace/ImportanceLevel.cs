namespace IxleFenComponent.EmailOutlookComponentNamespace
{
    /// <summary>
    /// The job file's importance numbers, the same as Outlook's OlImportance.
    /// </summary>
    public enum ImportanceLevel
    {
        Low = 0,
        Normal = 1,
        High = 2
    }
}
