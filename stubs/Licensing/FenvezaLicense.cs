// Stand-in for the client of the vendor's licensing web service (FenvezaLicense and its CustomerDataV6),
// which can't be had here. Like any stand-in for a licence server it always refuses: the call completes
// asynchronously with no network call, and EndLicenseV6 returns false with a refusal message.
using System;
using System.Threading.Tasks;

namespace AlneNo.SmartBatch.SbAdmin
{
	public class CustomerDataV6
	{
		public string Computer;
		public string CustomerName;
		public string ContactName;
		public string ContactEmail;
		public string Phone;
		public string ProductEdition;
		public string SupportId;
		public string Password;
		public string ProductName;
	}

	public class FenvezaLicense
	{
		public string Url;

		public IAsyncResult BeginLicenseV6(CustomerDataV6 customerData, string licenseStr, AsyncCallback callback, object asyncState)
		{
			Task<string> task = Task.Factory.StartNew(state => string.Format("The licensing service stand-in refused support id {0} for {1}: no licence can be issued here.", customerData.SupportId, customerData.ProductName), asyncState);
			if (callback != null)
				task.ContinueWith(t => callback(t));
			return task;
		}

		public bool EndLicenseV6(IAsyncResult asyncResult, out string licenseStr)
		{
			licenseStr = ((Task<string>)asyncResult).Result;
			return false;
		}
	}
}
