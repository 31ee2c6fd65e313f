namespace CALRITRA.Compagnons.VALMETOR.ServerService {
    
    
    /// <summary>
    /// The configuration the server sends: notification settings, security context, actual-printing
    /// mode, and each procedure, SMTP server, data source and FTP server definition gzip'd under its name.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerConfiguration", Namespace="http://schemas.datacontract.org/2004/07/CALRITRA.Compagnons.VALMETOR.Server")]
    public partial class ServerConfiguration : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NotificationsSMTPServerName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NotificationsFrom { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NotificationsTo { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecurityContextAccount { get; set; }
        
        /// <remarks>Encrypted; decrypted by the client when it impersonates.</remarks>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecurityContextPassword { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CALRITRA.Compagnons.VALMETOR.ActualPrintingMode ActualPrinting { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, byte[]> Procedures { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, byte[]> SMTPServers { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, byte[]> DataSources { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, byte[]> FTPServers { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public CALRITRA.Compagnons.VALMETOR.ServerService.ServerConfiguration Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CALRITRA.Compagnons.VALMETOR.ServerService.ServerConfiguration)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetConfigurationTimestampCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetConfigurationTimestampCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.DateTime Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.DateTime)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class VerifyUsageRightsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public VerifyUsageRightsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
}
