namespace IxleFenComponent.EmailOutlookComponentNamespace
{
    /// <summary>
    /// The job file's sensitivity numbers, the same as Outlook's OlSensitivity.
    /// </summary>
    public enum SensitivityLevel
    {
        Normal = 0,
        Personal = 1,
        Private = 2,
        Confidential = 3
    }
}
