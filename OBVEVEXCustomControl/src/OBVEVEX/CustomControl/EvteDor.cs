using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace OBVEVEX.CustomControl {
	/// <summary>
	/// Output is cached for 60 seconds, so the year stays fixed for the life of each cached copy.
	/// </summary>
	[
	ToolboxData("<{0}:EvteDor runat=server></{0}:EvteDor>"),
	PartialCaching(60)
	]
	public class EvteDor : Control
	{
		private string _FooterDisclaimer;
		public string FooterDisclaimer {
			set { _FooterDisclaimer = value; }
			get { return(_FooterDisclaimer); }
		}

		private string _FooterPrivacyPolicy;
		public string FooterPrivacyPolicy {
			set { _FooterPrivacyPolicy = value; }
			get { return(_FooterPrivacyPolicy); }
		}

		private string _LHN;
		public string LHN {
			set { _LHN = value; }
			get { return(_LHN); }
		}

		private string _TELROTO;
		public string TELROTO {
			set { _TELROTO = value; }
			get { return(_TELROTO); }
		}

        /// <summary>
        /// The year is taken when the control is built, not when it renders.
        /// </summary>
        private DateTime dtCurrTime = DateTime.Now;

		/// <summary>
		/// Runs before any markup or code sets the properties, so these are defaults that later
		/// assignments replace. Setting LHN or TELROTO back to null afterwards makes Render throw
		/// on ToLower.
		/// </summary>
		public EvteDor () {
			if(FooterDisclaimer == null || FooterDisclaimer == "") FooterDisclaimer = "/disclaimer.aspx";
			if(FooterPrivacyPolicy == null || FooterPrivacyPolicy == "") FooterPrivacyPolicy = "/privacypolicy.aspx";
			if(LHN == null) LHN = "";
			if(TELROTO == null) TELROTO = "";
		}

		protected override void Render(HtmlTextWriter output) {
        // Provides opennewwin, which both links call when clicked.
        output.WriteLine("<script type=\"text/javascript\" src=\"/Template2011/scripts/newwindow.js\"></script>");
		
		output.WriteLine("<div class=\"Footer\">");
		
		output.WriteLine("<div style=\"width:316px;float:left;margin-left:10px;\"><a href=\"" + FooterDisclaimer + "\" target=\"disclaimer\" onClick=\"opennewwin('disclaimer')\">Disclaimer</a></div>");
		// LHN takes precedence over TELROTO. Either one counts only when its value is "true" in
		// any letter case.
		if(LHN.ToLower() == "true") {
			output.WriteLine("<div style=\"width:317px;float:left;text-align:center;\">&copy; " + dtCurrTime.Year.ToString() + " BRANETIA</div>");
		} else {
			if(TELROTO.ToLower() == "true") {
				output.WriteLine("<div style=\"width:317px;float:left;text-align:center;\">&copy; " + dtCurrTime.Year.ToString() + " LSU HCSD</div>");
			} else {
				output.WriteLine("<div style=\"width:317px;float:left;text-align:center;\">&copy; " + dtCurrTime.Year.ToString() + " OBVEVEX-NO</div>");
			}
		}
		output.WriteLine("<div style=\"width:326px;float:left;text-align:right;\"><a href=\"" + FooterPrivacyPolicy + "\" target=\"privacypolicy\" onClick=\"opennewwin('privacypolicy')\">Privacy Policy</a></div>");
		
		output.WriteLine("</div>");
		
		} // End of Render

	} // End of class
} // End of namespace
