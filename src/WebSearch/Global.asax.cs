/*
 * At application start, reads the ConnectionStr and userName app settings and passes them to the
 * IAIR.Utility.Load constructor, once per application lifetime.
 */
using System;
using System.Web;
using System.Web.SessionState;

using System.Configuration;

using IAIR.Utility;

namespace WebSearch
{
	/// <summary>
	/// Summary description for Global.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		protected void Application_Start(object sender, System.EventArgs e)
		{
			string connectionStr = ConfigurationSettings.AppSettings.Get("ConnectionStr");
			string userName=ConfigurationSettings.AppSettings.Get("userName");
			// The constructed object is discarded, so only what its constructor does has any
			// effect.
			new IAIR.Utility.Load(userName,connectionStr);
		}
		protected void Application_End(object sender, System.EventArgs e)
		{

		}

	}
}
