namespace QuadeLio.Desktop.ServiceRef {
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class LicenseInfoPortTypeClient : System.ServiceModel.ClientBase<LicenseInfoPortType>, LicenseInfoPortType {
		
		/// <remarks/>
		public LicenseInfoPortTypeClient() {
		}
		
		/// <remarks/>
		public LicenseInfoPortTypeClient(string endpointConfigurationName) : 
				base(endpointConfigurationName) {
		}
		
		/// <remarks/>
		public LicenseInfoPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}
		
		/// <remarks/>
		public LicenseInfoPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}
		
		/// <remarks/>
		public LicenseInfoPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(binding, remoteAddress) {
		}
		
		/// <remarks/>
		public bool getLicenseVersion(out string LicVer, string login, string password, string order) {
			return base.Channel.getLicenseVersion(out LicVer, login, password, order);
		}
		
		/// <remarks/>
		public bool getFeaturesVersion(out string FeatureVer, string login, string password, string order) {
			return base.Channel.getFeaturesVersion(out FeatureVer, login, password, order);
		}
	}
}
