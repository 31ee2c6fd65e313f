namespace CALRITRA.Compagnons.VALMETOR.ServerService {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServerServiceClient : System.ServiceModel.ClientBase<IServerService>, IServerService {
        
        private BeginOperationDelegate onBeginGetConfigurationDelegate;
        
        private EndOperationDelegate onEndGetConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetConfigurationTimestampDelegate;
        
        private EndOperationDelegate onEndGetConfigurationTimestampDelegate;
        
        private System.Threading.SendOrPostCallback onGetConfigurationTimestampCompletedDelegate;
        
        private BeginOperationDelegate onBeginVerifyUsageRightsDelegate;
        
        private EndOperationDelegate onEndVerifyUsageRightsDelegate;
        
        private System.Threading.SendOrPostCallback onVerifyUsageRightsCompletedDelegate;
        
        /// <remarks/>
        public ServerServiceClient() {
        }
        
        /// <remarks/>
        public ServerServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ServerServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ServerServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ServerServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public event System.EventHandler<GetConfigurationCompletedEventArgs> GetConfigurationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetConfigurationTimestampCompletedEventArgs> GetConfigurationTimestampCompleted;
        
        /// <remarks/>
        public event System.EventHandler<VerifyUsageRightsCompletedEventArgs> VerifyUsageRightsCompleted;
        
        /// <remarks/>
        public CALRITRA.Compagnons.VALMETOR.ServerService.ServerConfiguration GetConfiguration() {
            return base.Channel.GetConfiguration();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetConfiguration(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetConfiguration(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CALRITRA.Compagnons.VALMETOR.ServerService.ServerConfiguration EndGetConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetConfiguration(result);
        }
        
        /// <remarks/>
        private System.IAsyncResult OnBeginGetConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetConfiguration(callback, asyncState);
        }
        
        /// <remarks/>
        private object[] OnEndGetConfiguration(System.IAsyncResult result) {
            CALRITRA.Compagnons.VALMETOR.ServerService.ServerConfiguration retVal = this.EndGetConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <remarks/>
        private void OnGetConfigurationCompleted(object state) {
            if ((this.GetConfigurationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetConfigurationCompleted(this, new GetConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetConfigurationAsync() {
            this.GetConfigurationAsync(null);
        }
        
        /// <remarks/>
        public void GetConfigurationAsync(object userState) {
            if ((this.onBeginGetConfigurationDelegate == null)) {
                this.onBeginGetConfigurationDelegate = new BeginOperationDelegate(this.OnBeginGetConfiguration);
            }
            if ((this.onEndGetConfigurationDelegate == null)) {
                this.onEndGetConfigurationDelegate = new EndOperationDelegate(this.OnEndGetConfiguration);
            }
            if ((this.onGetConfigurationCompletedDelegate == null)) {
                this.onGetConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginGetConfigurationDelegate, null, this.onEndGetConfigurationDelegate, this.onGetConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.DateTime GetConfigurationTimestamp() {
            return base.Channel.GetConfigurationTimestamp();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetConfigurationTimestamp(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetConfigurationTimestamp(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.DateTime EndGetConfigurationTimestamp(System.IAsyncResult result) {
            return base.Channel.EndGetConfigurationTimestamp(result);
        }
        
        /// <remarks/>
        private System.IAsyncResult OnBeginGetConfigurationTimestamp(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetConfigurationTimestamp(callback, asyncState);
        }
        
        /// <remarks/>
        private object[] OnEndGetConfigurationTimestamp(System.IAsyncResult result) {
            System.DateTime retVal = this.EndGetConfigurationTimestamp(result);
            return new object[] {
                    retVal};
        }
        
        /// <remarks/>
        private void OnGetConfigurationTimestampCompleted(object state) {
            if ((this.GetConfigurationTimestampCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetConfigurationTimestampCompleted(this, new GetConfigurationTimestampCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetConfigurationTimestampAsync() {
            this.GetConfigurationTimestampAsync(null);
        }
        
        /// <remarks/>
        public void GetConfigurationTimestampAsync(object userState) {
            if ((this.onBeginGetConfigurationTimestampDelegate == null)) {
                this.onBeginGetConfigurationTimestampDelegate = new BeginOperationDelegate(this.OnBeginGetConfigurationTimestamp);
            }
            if ((this.onEndGetConfigurationTimestampDelegate == null)) {
                this.onEndGetConfigurationTimestampDelegate = new EndOperationDelegate(this.OnEndGetConfigurationTimestamp);
            }
            if ((this.onGetConfigurationTimestampCompletedDelegate == null)) {
                this.onGetConfigurationTimestampCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetConfigurationTimestampCompleted);
            }
            base.InvokeAsync(this.onBeginGetConfigurationTimestampDelegate, null, this.onEndGetConfigurationTimestampDelegate, this.onGetConfigurationTimestampCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public bool VerifyUsageRights(string token) {
            return base.Channel.VerifyUsageRights(token);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginVerifyUsageRights(string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginVerifyUsageRights(token, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndVerifyUsageRights(System.IAsyncResult result) {
            return base.Channel.EndVerifyUsageRights(result);
        }
        
        /// <remarks/>
        private System.IAsyncResult OnBeginVerifyUsageRights(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string token = ((string)(inValues[0]));
            return this.BeginVerifyUsageRights(token, callback, asyncState);
        }
        
        /// <remarks/>
        private object[] OnEndVerifyUsageRights(System.IAsyncResult result) {
            bool retVal = this.EndVerifyUsageRights(result);
            return new object[] {
                    retVal};
        }
        
        /// <remarks/>
        private void OnVerifyUsageRightsCompleted(object state) {
            if ((this.VerifyUsageRightsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.VerifyUsageRightsCompleted(this, new VerifyUsageRightsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void VerifyUsageRightsAsync(string token) {
            this.VerifyUsageRightsAsync(token, null);
        }
        
        /// <remarks/>
        public void VerifyUsageRightsAsync(string token, object userState) {
            if ((this.onBeginVerifyUsageRightsDelegate == null)) {
                this.onBeginVerifyUsageRightsDelegate = new BeginOperationDelegate(this.OnBeginVerifyUsageRights);
            }
            if ((this.onEndVerifyUsageRightsDelegate == null)) {
                this.onEndVerifyUsageRightsDelegate = new EndOperationDelegate(this.OnEndVerifyUsageRights);
            }
            if ((this.onVerifyUsageRightsCompletedDelegate == null)) {
                this.onVerifyUsageRightsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnVerifyUsageRightsCompleted);
            }
            base.InvokeAsync(this.onBeginVerifyUsageRightsDelegate, new object[] {
                        token}, this.onEndVerifyUsageRightsDelegate, this.onVerifyUsageRightsCompletedDelegate, userState);
        }
    }
}
