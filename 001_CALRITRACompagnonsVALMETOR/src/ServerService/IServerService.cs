using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace CALRITRA.Compagnons.VALMETOR.ServerService
{
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[ServiceContract(ConfigurationName = "ServerService.IServerService")]
	public interface IServerService
	{
		[OperationContract(Action = "http://tempuri.org/IServerService/GetConfiguration", ReplyAction = "http://tempuri.org/IServerService/GetConfigurationResponse")]
		ServerConfiguration GetConfiguration();

		[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IServerService/GetConfiguration", ReplyAction = "http://tempuri.org/IServerService/GetConfigurationResponse")]
		IAsyncResult BeginGetConfiguration(AsyncCallback callback, object asyncState);

		ServerConfiguration EndGetConfiguration(IAsyncResult result);

		[OperationContract(Action = "http://tempuri.org/IServerService/GetConfigurationTimestamp", ReplyAction = "http://tempuri.org/IServerService/GetConfigurationTimestampResponse")]
		DateTime GetConfigurationTimestamp();

		[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IServerService/GetConfigurationTimestamp", ReplyAction = "http://tempuri.org/IServerService/GetConfigurationTimestampResponse")]
		IAsyncResult BeginGetConfigurationTimestamp(AsyncCallback callback, object asyncState);

		DateTime EndGetConfigurationTimestamp(IAsyncResult result);

		[OperationContract(Action = "http://tempuri.org/IServerService/VerifyUsageRights", ReplyAction = "http://tempuri.org/IServerService/VerifyUsageRightsResponse")]
		bool VerifyUsageRights(string token);

		[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IServerService/VerifyUsageRights", ReplyAction = "http://tempuri.org/IServerService/VerifyUsageRightsResponse")]
		IAsyncResult BeginVerifyUsageRights(string token, AsyncCallback callback, object asyncState);

		bool EndVerifyUsageRights(IAsyncResult result);
	}
}
