/*
 * Renders a fixed page header as one 980-pixel HTML table, written straight to the response from
 * Render. String properties set in markup choose which parts appear: a banner image, header links,
 * a search box or an intranet image, a row of school links, a date and temperature bar, and a
 * strip of icon quick links. Render first fills any unset property with a default and stores it
 * back. It then builds the quick-link markup into a field and writes the rows in order, with the
 * stored quick links coming out last in the bottom row. Flags are compared after lower-casing, so
 * their case does not matter.
 */
using System;
using System.ComponentModel;
using System.IO; 
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using OBVEVEX.CustomLibrary;

namespace OBVEVEX.CustomControl
{
	/// <summary>
	/// The control has no child controls, and all its output comes from the overridden Render.
	/// Every property is a plain string rather than a boolean or number. A value that matches none
	/// of the tested words falls into whichever branch the comparison in Render does not single
	/// out.
	/// </summary>
	[ToolboxData("<{0}:TalvoDex runat=server></{0}:TalvoDex>")]
	[PartialCaching(60)]
	[Designer(typeof(OBVEVEX.CustomControl.Design.TemplateMenuControlDesigner))]
	public class TalvoDex : Control
	{
	
		#region Member Variables
		/// <summary>
		/// Backing fields start as null. Render treats null, and for most properties the empty
		/// string, as unset and replaces it with a default.
		/// </summary>
		private string _QuickLinksVisibility;
		/// <summary>
		/// _BuildQuickLinks has no property. Render overwrites it with the quick-link HTML on every
		/// call before the bottom row writes it out, so no value from an earlier render reaches the
		/// output.
		/// </summary>
		private string _BuildQuickLinks;
		private string _HomePage;
		private string _BRANETIAQuickLinks;
		private string _GoogleCSERedirect;
		private string _GoogleCSEUniqueID;
		private string _GoogleSearchVisibility;
		private string _SchoolsLinks;
		private string _BannerImage;
		private string _BannerHeight;
		private string _BannerWidth;
		private string _HeaderLinksVisibility;
		private string _HeaderLinksContact;
		private string _HeaderLinksDonate;
		private string _HeaderLinksJob;
		private string _HeaderLinksSON;
		private string _HeaderLinksSONAZ;
		private string _HeaderLinksJobDisplay;
		private string _HeaderLinksContactDisplay;
		private string _HeaderLinksDonateDisplay;
		private string _Intranet;
		#endregion
		
		
		#region Visibility Control
		/// <summary>
		/// Quick links are shown only when this equals "on" in any case. Any other non-empty value,
		/// not just "Off", hides the whole strip.
		/// </summary>
		[Category("QuickLinks"),
		Description("Use this to turn QuickLinks off.\n" +
			"On (default) | Off"),
		]
		public string QuickLinksVisibility
		{
			get
			{
				return _QuickLinksVisibility;
			}
			set
			{
				_QuickLinksVisibility = value;
			}
		}
		#endregion
		
		
		#region HomePage Icon Control
		/// <summary>
		/// In Render the Home icon is added only when this is not "true", so setting it to "true"
		/// leaves the icon out. It has no effect at all when BRANETIAQuickLinks is "true".
		/// </summary>
		[Category("QuickLinks"),
		Description("Use this to turn HomePage icon on.  Set to true."),
		]
		public string HomePage
		{
			get
			{
				return _HomePage;
			}
			set
			{
				_HomePage = value;
			}
		}
		#endregion		
		
		
		#region BRANETIA QuickLinks Control	
		/// <summary>
		/// When "true" in any case, Render replaces the standard quick-link set with a shorter set
		/// of four links and ignores HomePage.
		/// </summary>
		[Category("QuickLinks"),
		Description("Use this to turn HomePage icon on.  Set to true."),
		]
		public string BRANETIAQuickLinks
		{
			get
			{
				return _BRANETIAQuickLinks;
			}
			set
			{
				_BRANETIAQuickLinks = value;
			}
		}
		#endregion
		
		
		#region Google Search Control
		/// <summary>
		/// Used as the search form's action. Only null is replaced by the default, so an empty
		/// string leaves the action empty.
		/// </summary>
		[Category("Google Search"),
		Description("Enter the redirect for the Google Search."),
		]
		public string GoogleCSERedirect
		{
			get
			{
				return _GoogleCSERedirect;
			}
			set
			{
				_GoogleCSERedirect = value;
			}
		}
		
		/// <summary>
		/// Written twice into the search markup, as the hidden cx field and as the ID passed to the
		/// autocompletion call, so both carry the same value. Only null triggers the default.
		/// </summary>
		[Category("Google Search"),
		Description("Enter the Unique ID for a custom Google CSE."),
		]
		public string GoogleCSEUniqueID
		{
			get
			{
				return _GoogleCSEUniqueID;
			}
			set
			{
				_GoogleCSEUniqueID = value;
			}
		}		
		
		/// <summary>
		/// Only "off" in any case hides the search area. When Intranet is "true", the area shows an
		/// image instead of the search box.
		/// </summary>
		[Category("Google Search"),
		Description("Use this to turn the Google Search Box on or off.\n" +
			"On (Default) | Off"),
		]
		public string GoogleSearchVisibility
		{
			get
			{
				return _GoogleSearchVisibility;
			}
			set
			{
				_GoogleSearchVisibility = value;
			}
		}
		#endregion
		
		
		#region Schools
		/// <summary>
		/// Only null is defaulted; an empty string is not "off", so the school row still renders.
		/// The row is also left out when Intranet is "true".
		/// </summary>
		[Category("Schools"),
		Description("Use this to display links to schools in the header.\n" +
			"On (Default) | Off"),
		]
		public string SchoolsLinks
		{
			get
			{
				return _SchoolsLinks;
			}
			set
			{
				_SchoolsLinks = value;
			}
		}
		#endregion
		
		#region Banner Image ID
		/// <summary>
		/// Written unchanged into the img src. Only null is defaulted, so an empty string yields an
		/// image with an empty source.
		/// </summary>
		[Category("Images"),
		Description("Use this to replace the banner image with a custom image. \n" +
		 "Example:  /template2011/images/banner-obvevex-no-som.png"),
		]
		public string BannerImage
		{
			get
			{
				return _BannerImage;
			}
			set
			{
				_BannerImage = value;
			}
		}
		
		/// <summary>
		/// Must parse as an integer. Render adds 3 to it for the cell height and uses the raw text
		/// as the image height. A non-numeric value makes Convert.ToInt32 throw before the table is
		/// opened.
		/// </summary>
		[Category("Images"),
		Description("Height of custom image."),
		]
		public string BannerHeight
		{
			get
			{
				return _BannerHeight;
			}
			set
			{
				_BannerHeight = value;
			}
		}
		
		/// <summary>
		/// Must parse as an integer. The cell is made at least 350 pixels wide, while the image
		/// keeps this exact width.
		/// </summary>
		[Category("Images"),
		Description("Width of custom image."),
		]
		public string BannerWidth
		{
			get
			{
				return _BannerWidth;
			}
			set
			{
				_BannerWidth = value;
			}
		}		
		#endregion
		
		#region Header Links
		/// <summary>
		/// Only "off" in any case hides the links, which are then replaced by a paragraph holding a
		/// non-breaking space. Every other value shows one of the two link layouts.
		/// </summary>
		[Category("HeaderLinks"),
		Description("Use this to hide the header links. \n" +
		 "Example:  On (Default) | Off"),
		]
		public string HeaderLinksVisibility
		{
			get
			{
				return _HeaderLinksVisibility;
			}
			set
			{
				_HeaderLinksVisibility = value;
			}
		}
		
		/// <summary>
		/// Link target for Contact in both the standard and the SON header-link layouts.
		/// </summary>
		[Category("HeaderLinks"),
		Description("Use this to change the Header Links Contact Link.  Default is http://www.campus.example/ContactUs/"),
		]
		public string HeaderLinksContact
		{
			get
			{
				return _HeaderLinksContact;
			}
			set
			{
				_HeaderLinksContact = value;
			}
		}
		
		/// <summary>
		/// The Donate link opens with target _blank, while the other header links use _top.
		/// </summary>
		[Category("HeaderLinks"),
		Description("Use this to change the Header Links Donate Link.  Default is http://www.foundation.example/HowToGive.aspx?dt=1379694631655"),
		]
		public string HeaderLinksDonate
		{
			get
			{
				return _HeaderLinksDonate;
			}
			set
			{
				_HeaderLinksDonate = value;
			}
		}
		
		/// <summary>
		/// Used only in the standard layout, not when HeaderLinksSON is "true".
		/// </summary>
		[Category("HeaderLinks"),
		Description("Use this to change the Header Links Career Link.  Default is http://www.campus.example/administration/hrm/career.aspx?submenuheader=5"),
		]
		public string HeaderLinksJob
		{
			get
			{
				return _HeaderLinksJob;
			}
			set
			{
				_HeaderLinksJob = value;
			}
		}
		
		/// <summary>
		/// When "true", the header shows A to Z, Contact and Donate, and the three Display flags
		/// are ignored.
		/// </summary>
		[Category("HeaderLinks"),
		Description("Use this set whether or not the header links are for SON.  Default is false."),
		]
		public string HeaderLinksSON
		{
			get
			{
				return _HeaderLinksSON;
			}
			set
			{
				_HeaderLinksSON = value;
			}
		}
		
		/// <summary>
		/// Used only by the SON layout.
		/// </summary>
		[Category("HeaderLinks"),
		Description("Use this to change the SON Header Links A-Z Link.  Default is /AboutUs/AtoZ.html"),
		]
		public string HeaderLinksSONAZ
		{
			get
			{
				return _HeaderLinksSONAZ;
			}
			set
			{
				_HeaderLinksSONAZ = value;
			}
		}		

		/// <summary>
		/// Each Display flag counts as on only when it equals "true" in any case. Together the
		/// three decide which links and which " | " separators appear.
		/// </summary>
		[Category("HeaderLinks"),
		Description("Use this to display job link.  Default is true"),
		]
		public string HeaderLinksJobDisplay
		{
			get
			{
				return _HeaderLinksJobDisplay;
			}
			set
			{
				_HeaderLinksJobDisplay = value;
			}
		}
		
		[Category("HeaderLinks"),
		Description("Use this to display contact link.  Default is true"),
		]
		public string HeaderLinksContactDisplay
		{
			get
			{
				return _HeaderLinksContactDisplay;
			}
			set
			{
				_HeaderLinksContactDisplay = value;
			}
		}
		
		[Category("HeaderLinks"),
		Description("Use this to display donate link.  Default is true"),
		]
		public string HeaderLinksDonateDisplay
		{
			get
			{
				return _HeaderLinksDonateDisplay;
			}
			set
			{
				_HeaderLinksDonateDisplay = value;
			}
		}		
		
		#endregion
		
		#region Intranet
		
		/// <summary>
		/// Only "true" enables intranet mode. That mode hides the standard header links, swaps the
		/// search box for an intranet image and drops the school row; SON header links and hidden
		/// links still behave as usual.
		/// </summary>
		[Category("Intranet"),
		Description("Set Intranet = True to enable Intranet Header. \n" +
		 "Example:  True | False (Default)"),
		]
		public string Intranet
		{
			get
			{
				return _Intranet;
			}
			set
			{
				_Intranet = value;
			}
		}		
		#endregion

		/// <summary>
		/// Defaults are applied first because every later ToLower call would throw on a null
		/// property. Only the date and the temperature are guarded by try blocks, so an exception
		/// anywhere else stops rendering at that point.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			#region Customization Defaults Code
		
			// Each default goes through the property setter, so it stays on the instance after
			// rendering.
			if (QuickLinksVisibility == null)
			{
				QuickLinksVisibility = "On";
			}				
			if (QuickLinksVisibility == "")
			{
				QuickLinksVisibility = "On";
			}			
			
			if (HomePage == null)
			{
				HomePage = "false";
			}				
			if (HomePage == "")
			{
				HomePage = "false";
			}
			
			if (BRANETIAQuickLinks == null)
			{
				BRANETIAQuickLinks = "false";
			}				
			if (BRANETIAQuickLinks == "")
			{
				BRANETIAQuickLinks = "false";
			}			
			
			// From here most checks treat null and empty alike in one condition.
			// GoogleCSERedirect, GoogleCSEUniqueID, SchoolsLinks and BannerImage below check only
			// for null.
			if (GoogleSearchVisibility == null || GoogleSearchVisibility == "")
			{
				GoogleSearchVisibility = "On";
			}	
			
			if (GoogleCSERedirect == null)
			{
				GoogleCSERedirect = "/GoogleSearchResults.aspx";
			}
			
			if (GoogleCSEUniqueID == null)
			{
				GoogleCSEUniqueID = "YOUR_GOOGLE_CSE_ID";
			}			
				
			if (SchoolsLinks == null)
			{
				SchoolsLinks = "On";
			}	
			
			if (BannerImage == null)
			{
				BannerImage = "/template2011/images/CalriRono15.png";
			}
			
			if (BannerHeight == null || BannerHeight == "")
			{
			BannerHeight = "72";
			}			
			
			if (BannerWidth == null || BannerWidth == "")
			{
			BannerWidth = "300";
			}		
			
			if (HeaderLinksVisibility == null || HeaderLinksVisibility == "")
			{
			HeaderLinksVisibility = "On";
			}	
			
			if (HeaderLinksContact == null || HeaderLinksContact == "")
			{
			HeaderLinksContact = "http://www.campus.example/ContactUs/";
			}

			if (HeaderLinksDonate == null || HeaderLinksDonate == "")
			{
				HeaderLinksDonate = "http://www.foundation.example/HowToGive.aspx?dt=1379694631655";
			}									
			
			if (HeaderLinksJob == null || HeaderLinksJob == "")
			{
			HeaderLinksJob = "http://www.campus.example/administration/hrm/career.aspx?submenuheader=5";
			}	

			if (HeaderLinksSON == null || HeaderLinksSON == "")
			{
			HeaderLinksSON = "false";
			}	

			if (HeaderLinksSONAZ == null || HeaderLinksSONAZ == "")
			{
			HeaderLinksSONAZ = "/AboutUs/AtoZ.html";
			}

			if (HeaderLinksJobDisplay == null || HeaderLinksJobDisplay == "")
			{
			HeaderLinksJobDisplay = "true";
			}	

			if (HeaderLinksContactDisplay == null || HeaderLinksContactDisplay == "")
			{
			HeaderLinksContactDisplay = "true";
			}	

			if (HeaderLinksDonateDisplay == null || HeaderLinksDonateDisplay == "")
			{
			HeaderLinksDonateDisplay = "true";
			}
			
			if (Intranet == null || Intranet == "")
			{
			Intranet = "False";
			}

			#endregion
		
			// Builds the quick-link strip as a right-floated div and holds the markup in
			// _BuildQuickLinks until the bottom row is written.
			if (QuickLinksVisibility.ToLower() == "on")
			{
				_BuildQuickLinks = "<div style=\"float:right;\">";						

				// Each link is a div whose click handler and inner anchor point to the same
				// address. Its image swaps the div's class between QuickLink and QuickLinkHover by
				// naming the div through its id as a global name, so an id and the name used in
				// its handlers must be changed together.
				if (BRANETIAQuickLinks.ToLower() == "true")
				{
					_BuildQuickLinks = _BuildQuickLinks + "\t<div id=\"qlallscripts\" class=\"QuickLink\" onclick=\"location.href('https://allscripts.clinicnet.example/');\">" +
						"<a href=\"https://allscripts.clinicnet.example/\" target=\"_top\">" +
							"<img src=\"/Template2011/images/icons/allscripts.png\" alt=\"Allscripts\" title=\"Allscripts\" onmouseover=\"qlallscripts.className='QuickLinkHover'\" onmouseout=\"qlallscripts.className='QuickLink'\" /></a></div> ";
				
					_BuildQuickLinks = _BuildQuickLinks + "\t<div id=\"qlCWI\" class=\"QuickLink\" onclick=\"location.href('https://citrixweb.campus.example/Citrix/Clinic');\">" + 
						"<a href=\"https://citrixweb.campus.example/Citrix/Clinic\" target=\"_top\">" + 
							"<img src=\"/Template2011/images/icons/computer.png\" alt=\"Citrix Web Interface\" title=\"Citrix Web Interface\" onmouseover=\"qlCWI.className='QuickLinkHover'\" onmouseout=\"qlCWI.className='QuickLink'\" /></a></div>" +
						"\t";		

					_BuildQuickLinks = _BuildQuickLinks + "\t<div id=\"qlWebMail\" class=\"QuickLink\" onclick=\"location.href('https://mail.campus.example/owa/');\">" + 
						"<a href=\"https://mail.campus.example/owa/\" target=\"_top\">" + 
							"<img src=\"/Template2011/images/icons/email.png\" alt=\"Email Access\" title=\"Email Access\" onmouseover=\"qlWebMail.className='QuickLinkHover'\" onmouseout=\"qlWebMail.className='QuickLink'\" /></a></div>" +
						"\t\t";						
						
					_BuildQuickLinks = _BuildQuickLinks + "\t<div id=\"qlRemote\" class=\"QuickLink\" onclick=\"location.href('https://remote.campus.example/');\">" + 
						"<a href=\"https://remote.campus.example/\" target=\"_top\">" + 
							"<img src=\"/Template2011/images/icons/connect.png\" alt=\"Remote VPN\" title=\"Remote VPN\" onmouseover=\"qlRemote.className='QuickLinkHover'\" onmouseout=\"qlRemote.className='QuickLink'\" /></a></div>";
				}
				else
				{
					// Example: with HomePage "false" the strip has eight links starting with Home;
					// with "true" it has seven.
					if (HomePage.ToLower() != "true")
					{
						_BuildQuickLinks = _BuildQuickLinks + " <div id=\"qlHome\" class=\"QuickLink\" onclick=\"location.href('http://www.campus.example');\">" + 
						"<a href=\"http://www.campus.example\" target=\"_top\">" + 
							"<img src=\"/Template2011/images/icons/Home.png\" alt=\"OBVEVEX-NO\" title=\"OBVEVEX-NO\" onmouseover=\"qlHome.className='QuickLinkHover'\" onmouseout=\"qlHome.className='QuickLink'\" /></a></div>";
					}
					_BuildQuickLinks = _BuildQuickLinks + "\t<div id=\"qlWebMail\" class=\"QuickLink\" onclick=\"location.href('https://mail.campus.example/owa/');\">" + 
						"<a href=\"https://mail.campus.example/owa/\" target=\"_top\">" + 
							"<img src=\"/Template2011/images/icons/email.png\" alt=\"Email Access\" title=\"Email Access\" onmouseover=\"qlWebMail.className='QuickLinkHover'\" onmouseout=\"qlWebMail.className='QuickLink'\" /></a></div>";
					_BuildQuickLinks = _BuildQuickLinks + "\t<div id=\"qlMoodle\" class=\"QuickLink\" onclick=\"location.href('http://www.campus.example/moodledocs/chooser.aspx');\">" + 
						"<a href=\"http://www.campus.example/moodledocs/chooser.aspx\" target=\"_top\">" + 
							"<img src=\"/Template2011/images/icons/moodle.png\" alt=\"Moodle Course Management System\" title=\"Moodle Course Management System\" onmouseover=\"qlMoodle.className='QuickLinkHover'\" onmouseout=\"qlMoodle.className='QuickLink'\" /></a></div>";
					_BuildQuickLinks = _BuildQuickLinks + "\t<div id=\"qlRemote\" class=\"QuickLink\" onclick=\"location.href('https://remote.campus.example/');\">" + 
						"<a href=\"https://remote.campus.example/\" target=\"_top\">" + 
							"<img src=\"/Template2011/images/icons/connect.png\" alt=\"Remote VPN\" title=\"Remote VPN\" onmouseover=\"qlRemote.className='QuickLinkHover'\" onmouseout=\"qlRemote.className='QuickLink'\" /></a></div>";
					_BuildQuickLinks = _BuildQuickLinks + "\t<div id=\"qlCWI\" class=\"QuickLink\" onclick=\"location.href('https://citrixweb.campus.example/');\">" + 
						"<a href=\"https://citrixweb.campus.example/\" target=\"_top\">" + 
							"<img src=\"/Template2011/images/icons/computer.png\" alt=\"Citrix Web Interface\" title=\"Citrix Web Interface\" onmouseover=\"qlCWI.className='QuickLinkHover'\" onmouseout=\"qlCWI.className='QuickLink'\" /></a></div>";
					_BuildQuickLinks = _BuildQuickLinks + "\t<div id=\"qlSelfService\" class=\"QuickLink\" onclick=\"location.href('http://www.campus.example/ps/support/selfservice.aspx');\">" + 
						"<a href=\"http://www.campus.example/ps/support/selfservice.aspx\" target=\"_top\">" + 
							"<img src=\"/Template2011/images/icons/SelfService.png\" alt=\"Self Service\" title=\"Self Service\" onmouseover=\"qlSelfService.className='QuickLinkHover'\" onmouseout=\"qlSelfService.className='QuickLink'\" /></a></div>";
					_BuildQuickLinks = _BuildQuickLinks + "\t<div id=\"qlFind\" class=\"QuickLink\" onclick=\"location.href('http://www.campus.example/directory/');\">" + 
						"<a href=\"http://www.campus.example/directory/\" target=\"_top\">" + 
							"<img src=\"/Template2011/images/icons/find.png\" alt=\"Find Employees\" title=\"Find Employees\" onmouseover=\"qlFind.className='QuickLinkHover'\" onmouseout=\"qlFind.className='QuickLink'\" /></a></div>";
					_BuildQuickLinks = _BuildQuickLinks + "\t<div id=\"qlIntranet\" class=\"QuickLink\" onclick=\"location.href('https://intranet.campus.example/');\">" + 
						"<a href=\"https://intranet.campus.example/\" target=\"_top\">" + 
							"<img src=\"/Template2011/images/icons/lock.png\" alt=\"Intranet\" title=\"Intranet\" onmouseover=\"qlIntranet.className='QuickLinkHover'\" onmouseout=\"qlIntranet.className='QuickLink'\" /></a></div>";	
												
				}
				
				// Closes the right-floated wrapper opened at the start of this branch.
				_BuildQuickLinks = _BuildQuickLinks + "</div>";
			}
			else
			{
				// Clearing the field leaves the bottom row's quick-link cell empty when quick
				// links are hidden.
				_BuildQuickLinks = "";
			}		
			
			// Example with the defaults: height "72" gives a 75-pixel cell. Width "300" is raised
			// to 350 for the cell, while the image stays 300 by 72.
			int calculateheight = Convert.ToInt32(BannerHeight) + 3;
			string myheight = calculateheight.ToString();
			int calculatewidth = Convert.ToInt32(BannerWidth);
			if (calculatewidth < 350) { calculatewidth = 350; }
			string mywidth = calculatewidth.ToString();
			
			// Opens the table and its first row. The second cell stays open so the header links
			// and the search area below are written into it.
			output.WriteLine("<table class=\"collapse BannerPageWidthBackground\" style=\"width:980px;margin:0 auto;\">\r\n" +
				"\t\t\t\t<tr><td style=\"width:" + mywidth + "px;height:" + myheight + "px;vertical-align:middle;\"><a href=\"/\" target=\"_top\"><img src=\"" + BannerImage + "\" alt=\"Campus Banner\" style=\"width:" + BannerWidth + "px;height:" + BannerHeight + "px;margin-left:1em;\" /></a></td>\r\n" +
        		"        \t\t\t\t<td class=\"TopNav\">"); 
			
			// A three-way choice: hidden, SON links or standard links. In intranet mode without
			// SON, nothing is written here.
			if (HeaderLinksVisibility.ToLower() == "off")
			{
				output.WriteLine("<p>&nbsp;</p>");
			}				
			else if (HeaderLinksSON.ToLower() == "true")
			{	
				output.WriteLine("<p><a href=\"" + HeaderLinksSONAZ + "\" target=\"_top\">A to Z</a> | <a href=\"" + HeaderLinksContact + "\" target=\"_top\">Contact</a> | <a href=\"" + HeaderLinksDonate + "\" target=\"_blank\">Donate</a></p>");
			}
			else if (Intranet.ToLower() != "true")
			{
					output.Write("<p>");
				
				// The job link is followed by a separator only when a link comes after it.
				if (HeaderLinksJobDisplay.ToLower() == "true")
				{
					output.Write("<a href=\"" + HeaderLinksJob + "\" target=\"_top\">Career Opportunities</a>");
					// Example: with Job and Donate on and Contact off, the output is "Career
					// Opportunities | Donate". The separator comes from here, since the one below
					// needs both Contact and Donate.
					if (HeaderLinksContactDisplay.ToLower() == "true" || HeaderLinksDonateDisplay.ToLower() == "true")
					{
						output.Write(" | ");
					}
				}	
				
				if (HeaderLinksContactDisplay.ToLower() == "true")
				{	
					output.Write("<a href=\"" + HeaderLinksContact + "\" target=\"_top\">Contact</a>");
				}
				
				// Separates Contact from Donate. With all three flags on, the result is "Career
				// Opportunities | Contact | Donate".
				if (HeaderLinksContactDisplay.ToLower() == "true" && HeaderLinksDonateDisplay.ToLower() == "true")
				{
					output.Write(" | ");				
				}	
				
				if (HeaderLinksDonateDisplay.ToLower() == "true")
				{
					output.Write("<a href=\"" + HeaderLinksDonate + "\" target=\"_blank\">Donate</a>");
				}
				
					output.WriteLine("</p>");
			}	
						
			// The empty branch writes nothing when search is off, and this also suppresses the
			// intranet image.
			if (GoogleSearchVisibility.ToLower() == "off")
			{
			}
			else if (Intranet.ToLower() == "true")
			{
				output.WriteLine("<p><img src=\"/Template2011/images/CalriRoHeaderIntranet.png\" width=\"160\" height=\"44\" /></p>");
			}
			else
			{
				// The autocompletion call finds the input by id q and the form by id
				// cse-search-box, so those ids in the form below must match. With no method given,
				// the form sends q, cx and the other hidden fields to GoogleCSERedirect as a query
				// string.
				output.WriteLine("<script type=\"text/javascript\" src=\"//www.google.com/jsapi\"></script>\r\n"
+"\t\t\t\t\t\t<script type=\"text/javascript\">\r\n"
+"  \t\t\t\t\t\t\tgoogle.load('search', '1');\r\n"
+"  \t\t\t\t\t\t\tgoogle.setOnLoadCallback(function() {\r\n"
+"    \t\t\t\t\t\t\t\tgoogle.search.CustomSearchControl.attachAutoCompletion('" + GoogleCSEUniqueID + "', document.getElementById('q'), 'cse-search-box');\r\n"
+"  \t\t\t\t\t\t\t});\r\n"
+"\t\t\t\t\t\t</script>\r\n"
+"\t\t\t\t\t\t<form action=\"" + GoogleCSERedirect + "\" id=\"cse-search-box\" style=\"float:right;\" target=\"_top\">\r\n"
+"\t\t\t\t\t\t\t<div>\r\n"
+"    \t\t\t\t\t\t\t\t<input type=\"hidden\" name=\"cx\" value=\"" + GoogleCSEUniqueID + "\" />\r\n"
+"    \t\t\t\t\t\t\t\t<input type=\"hidden\" name=\"cof\" value=\"FORID:10\" />\r\n"
+"    \t\t\t\t\t\t\t\t<input type=\"hidden\" name=\"ie\" value=\"UTF-8\" />\r\n"
+"    \t\t\t\t\t\t\t\t<!-- label for=\"q\">Search:</label //-->\r\n"
+"\t\t\t\t\t\t\t\t<label title=\"Google Search Box\" for=\"q\"><input type=\"text\" name=\"q\" id=\"q\" size=\"28\" alt=\"Enter search terms here\" accesskey=\"s\"/></label>\r\n"
+"    \t\t\t\t\t\t\t\t<!-- input type=\"submit\" name=\"sa\" value=\"Search\" //-->\r\n"
+"\t\t\t\t\t\t\t\t<label title=\"Submit Google Search\" for=\"sa\"><input type=\"image\" name=\"sa\" id=\"sa\" src=\"/Template2011/images/icons/magnifier3.png\" style=\"height:20px;width:20px;margin-bottom:-5px;\" alt=\"Search Submission\" /></label>\r\n"
+"  \t\t\t\t\t\t\t</div>\r\n"
+"\t\t\t\t\t\t</form>");
				// Placed after the form, so the elements above it already exist in the page when
				// this script runs.
				output.WriteLine("<script type=\"text/javascript\" src=\"/Template2011/scripts/googlecse.js\"></script>");
			}	 

// Closes the TopNav cell and the first row.
output.WriteLine("\r\n\t\t\t\t\t</td>\r\n" +
"      \t\t\t\t</tr>");


			// The school row spans both columns of the first row. Each div sends the parent window
			// to childNodes[0].href, which works only while the anchor is the div's first child
			// with no whitespace before it.
			if (SchoolsLinks.ToLower() != "off" && Intranet.ToLower() != "true")
			{
				output.WriteLine("\r\n" +
"      \t\t\t\t<tr>\r\n" +
"        \t\t\t\t<td colspan=\"2\" style=\"margin:0 auto; vertical-align:top;\">\r\n" +
"        \t\t\t\t\t<div style=\"width:980px;margin:0 auto;padding:0;text-align:center;\">\r\n"
+"       \t\t\t\t\t\t\t<div id=\"sahp\" class=\"BannerStyles\" onmouseover=\"this.className='BannerStylesOver'\" onmouseout=\"this.className='BannerStyles'\" onclick=\"window.parent.location=this.childNodes[0].href;\"><a href=\"http://alliedhealth.campus.example/\" target=\"_top\"><span class=\"schoolof\">School of</span> <br />Allied Health Professions</a></div>\r\n"
+"\t\t\t\t\t\t\t<div id=\"sd\" class=\"BannerStyles\" onmouseover=\"this.className='BannerStylesOver'\" onmouseout=\"this.className='BannerStyles'\" onclick=\"window.parent.location=this.childNodes[0].href;\"><a href=\"http://www.dental.campus.example/\" target=\"_top\"><span class=\"schoolof\">School of</span> <br />Dentistry</a></div>\r\n"
+"\t\t\t\t\t\t\t<div id=\"sgs\" class=\"BannerStyles\" onmouseover=\"this.className='BannerStylesOver'\" onmouseout=\"this.className='BannerStyles'\" onclick=\"window.parent.location=this.childNodes[0].href;\"><a href=\"http://graduatestudies.campus.example/\" target=\"_top\"><span class=\"schoolof\">School of</span> <br />Graduate Studies</a></div>        \r\n"
+"\t\t\t\t\t\t\t<div id=\"sm\" class=\"BannerStyles\" onmouseover=\"this.className='BannerStylesOver'\" onmouseout=\"this.className='BannerStyles'\" onclick=\"window.parent.location=this.childNodes[0].href;\"><a href=\"http://www.medschool.campus.example/\" target=\"_top\"><span class=\"schoolof\">School of</span> <br />Medicine</a></div>\r\n"
+"       \t\t\t\t\t\t\t<div id=\"sn\" class=\"BannerStyles\" onmouseover=\"this.className='BannerStylesOver'\" onmouseout=\"this.className='BannerStyles'\" onclick=\"window.parent.location=this.childNodes[0].href;\"><a href=\"http://nursing.campus.example/\" target=\"_top\"><span class=\"schoolof\">School of</span> <br />Nursing</a></div>\r\n"
+"\t\t\t\t\t\t\t<div id=\"sph\" class=\"BannerStyles\" onmouseover=\"this.className='BannerStylesOver'\" onmouseout=\"this.className='BannerStyles'\" onclick=\"window.parent.location=this.childNodes[0].href;\"><a href=\"http://publichealth.campus.example/\" target=\"_top\"><span class=\"schoolof\">School of</span> <br />Public Health</a></div>           \t\t\t\r\n"
+"\t\t\t\t\t\t\t<div id=\"lfp\" class=\"BannerStyles\" onmouseover=\"this.className='BannerStylesOver'\" onmouseout=\"this.className='BannerStyles'\" onclick=\"window.parent.location=this.childNodes[0].href;\"><a href=\"http://www.campus.example/patientcare/\" target=\"_top\"><span class=\"schoolof\">Campus</span> <br />Patient Care</a></div>\r\n"
+"        \t\t\t\t\t</div>\r\n" +
"\t\t\t\t\t</td>\r\n" +
"      \t\t\t\t</tr>");

			}
			
			// Opens the bottom row. Its first cell holds the date and the temperature, each in its
			// own try, so a failure in one does not stop the other or the rest of the table.
			output.WriteLine("<tr class=\"DateWeatherBar\">\r\n" +
"        \t\t\t\t<td class=\"DateWeather\">");		
			
			try
			{
				output.WriteLine(DateTime.Now.ToLongDateString() + " &nbsp;&nbsp;" + System.DateTime.Now.ToShortTimeString());
			}
			catch(Exception e)
			{
				// The request URL is put in front of the exception text before logging, and the
				// header then continues without the date.
				JalreLix.writeEventLog("Application", "TalvoDexGAC", HttpContext.Current.Request.Url.AbsoluteUri + "\n\n" + e.ToString(), 2);
			}
			
			try
			{
				// The whole string is built before WriteLine runs, so a missing file or an
				// unparsable number throws before anything is written and the temperature is left
				// out. Convert.ToInt32 rounds the decimal to the nearest integer, with halves
				// going to even: 72.6 gives 73, 72.5 gives 72.
				output.WriteLine("&nbsp;&nbsp; | &nbsp;&nbsp;" + Convert.ToInt32(Convert.ToDecimal(File.ReadAllText(@"D:\Automation\Temperature\CurrentTemperature.txt"))) + "&deg;F");
			}
			catch(Exception e)
			{
				JalreLix.writeEventLog("Application", "TalvoDexGAC", HttpContext.Current.Request.Url.AbsoluteUri + "\n\n" + e.ToString(), 2);
			}
			
			// The second bottom cell receives the quick-link strip built earlier. The strip is
			// empty when QuickLinksVisibility is not "on".
			output.WriteLine("\r\n\t\t\t\t\t</td>\r\n" +
"        \t\t\t\t<td style=\"text-align:right;vertical-align:middle;\" class=\"NewPurpleBar\"><!-- Quicklinks Section //-->");

output.WriteLine(_BuildQuickLinks);

// Closes the last cell, the last row and the table opened at the start.
output.WriteLine(" \r\n " +
"\r\n" +
"\t\t\t\t\t</td>\r\n" +
"      \t\t\t\t</tr>\r\n" +
"    \t\t\t</table>\r\n" +
"\t\t");

		}
	}
}
