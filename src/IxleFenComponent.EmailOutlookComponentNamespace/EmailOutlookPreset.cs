namespace IxleFenComponent.EmailOutlookComponentNamespace
{
    /// <summary>
    /// The mail settings of one print job. InputParser fills them from the job file and Email
    /// reads them to build the Outlook message.
    /// </summary>
    public class EmailOutlookPreset
    {
        public bool ShowWindow { get; set; }
        public bool LookupAddress { get; set; }
        public bool AttachPDF { get; set; }
        public bool AttachOtherFiles { get; set; }
        public bool ChangeExtension { get; set; }
        public bool PasswordProtection { get; set; }
        public bool Compress { get; set; }
        public bool SendAsText { get; set; }
        public bool AddDefaultSignature { get; set; }
        public bool RequestDeliveryReceipt { get; set; }
        public bool RequestReadReceipt { get; set; }
        public bool NoForward { get; set; }
        public bool NoReply { get; set; }
        public bool NoReplyAll { get; set; }
        public bool DeleteAfterSend { get; set; }

        public string Subject { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// File paths separated by the literal text backslash, r, backslash, n.
        /// </summary>
        public string OtherFiles { get; set; }
        public string ExtensionText { get; set; }
        /// <summary>
        /// The encrypted zip password, as the job file holds it.
        /// </summary>
        public string ZipPassword { get; set; }
        public string Category { get; set; }
        public string FromAddress { get; set; }
        public string ToAddress { get; set; }
        public string CCAddress { get; set; }
        public string BCCAddress { get; set; }

        public ImportanceLevel Importance { get; set; }
        public SensitivityLevel Sensitivity { get; set; }
    }
}
