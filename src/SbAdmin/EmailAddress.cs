namespace AlneNo.SmartBatch.SbAdmin
{
	/// <summary>
	/// An email address as entered on the registration form.
	/// </summary>
	public class EmailAddress
	{
		private string address;

		public EmailAddress(string address)
		{
			// Trimmed once here so surrounding spaces don't trip the no-space rule; a null address
			// throws.
			this.address = address.Trim();
		}

		/// <summary>
		/// A plain address: one '@', a local part, a domain with a dot, no spaces.
		/// </summary>
		public bool IsValid
		{
			get
			{
				int at = address.IndexOf('@');
				if (at <= 0 || at != address.LastIndexOf('@') || address.IndexOf(' ') >= 0)
					return false;
				string domain = address.Substring(at + 1);
				int dot = domain.IndexOf('.');
				return dot > 0 && !domain.EndsWith(".");
			}
		}
	}
}
