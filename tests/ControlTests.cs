/*
 * Renders the TalvoDex and EvteDor controls outside a web server and checks their HTML, and also
 * checks JalreLix.writeEventLog and the designer named on TalvoDex. Render gives each control a
 * new HttpContext built from a fake request and returns what RenderControl writes. Entries reads
 * back Application event-log entries for one source. Tests that read the log use a unique URL or
 * source name, so entries from other tests or earlier runs cannot match.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Web;
using System.Web.UI;
using OBVEVEX.CustomControl;
using OBVEVEX.CustomControl.Design;
using OBVEVEX.CustomLibrary;
using Xunit;

// The temperature test writes a file into the working directory, which the page tests also read.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ControlTests
{
	/// <summary>
	/// On Windows this is an absolute path; elsewhere backslashes are not separators, so it names
	/// one file in the working directory. The temperature test expects the control to read this
	/// same path.
	/// </summary>
	const string TemperatureFile = @"D:\Automation\Temperature\CurrentTemperature.txt";

	/// <summary>
	/// The static constructor runs before any test here, so the variable is set before the first
	/// EventLog is used, and the GUID gives each run an empty log folder.
	/// </summary>
	static ControlTests()
	{
		// Under Mono each event-log entry becomes a file under this folder; Windows ignores it.
		Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Path.GetTempPath(), "obvevex-eventlog-" + Guid.NewGuid()));
	}

	/// <summary>
	/// The control reads the current request, so a context must exist before rendering; the
	/// response goes to TextWriter.Null and only the control's own output is kept. Passing a
	/// different url changes the request path the control sees.
	/// </summary>
	static string Render(Control control, string url = "http://127.0.0.1/Default.aspx")
	{
		HttpContext.Current = new HttpContext(new HttpRequest("Default.aspx", url, ""), new HttpResponse(TextWriter.Null));
		StringWriter text = new StringWriter();
		control.RenderControl(new HtmlTextWriter(text));
		return text.ToString();
	}

	/// <summary>
	/// Filtering by source keeps entries written by other sources out of the result.
	/// </summary>
	static EventLogEntry[] Entries(string source)
	{
		return new EventLog("Application").Entries.Cast<EventLogEntry>().Where(e => e.Source == source).ToArray();
	}

	[Fact]
	public void HeaderWritesBannerLinksSearchSchoolsDateAndQuickLinks()
	{
		string html = Render(new TalvoDex());
		Assert.Contains("<td style=\"width:350px;height:75px;", html);
		Assert.Contains("src=\"/template2011/images/CalriRono15.png\"", html);
		Assert.Contains(">Career Opportunities</a> | <a href=\"http://www.campus.example/ContactUs/\" target=\"_top\">Contact</a> | <a", html);
		Assert.Contains("<form action=\"/GoogleSearchResults.aspx\" id=\"cse-search-box\"", html);
		Assert.Contains("name=\"cx\" value=\"YOUR_GOOGLE_CSE_ID\"", html);
		Assert.Contains("Allied Health Professions", html);
		Assert.Contains(DateTime.Now.ToLongDateString(), html);
		Assert.Contains("id=\"qlHome\"", html);
		Assert.Contains("id=\"qlIntranet\"", html);
	}

	[Theory]
	[InlineData("HeaderLinksSON", "True", ">A to Z</a> | ", "Career Opportunities")]
	[InlineData("HeaderLinksVisibility", "Off", "<p>&nbsp;</p>", "Career Opportunities")]
	[InlineData("Intranet", "true", "CalriRoHeaderIntranet.png", "Career Opportunities", "cse-search-box", "Allied Health Professions")]
	[InlineData("GoogleSearchVisibility", "Off", "Career Opportunities", "cse-search-box")]
	[InlineData("SchoolsLinks", "Off", "cse-search-box", "Allied Health Professions")]
	[InlineData("HomePage", "true", "id=\"qlWebMail\"", "id=\"qlHome\"")]
	[InlineData("BRANETIAQuickLinks", "true", "id=\"qlallscripts\"", "id=\"qlMoodle\"")]
	[InlineData("QuickLinksVisibility", "Off", "DateWeather", "QuickLink\"")]
	public void HeaderSettingsChooseTheirBranch(string setting, string value, string shown, params string[] hidden)
	{
		TalvoDex header = new TalvoDex();
		// Every setting in the rows above is a string property, so the raw value is assigned by
		// reflection; for example Intranet "true" must show the intranet image and hide the header
		// links, search box and school list.
		typeof(TalvoDex).GetProperty(setting).SetValue(header, value);
		string html = Render(header);
		Assert.Contains(shown, html);
		foreach (string text in hidden)
			Assert.DoesNotContain(text, html);
	}

	[Fact]
	public void BannerCellIsThreePixelsTallerAndAtLeast350Wide()
	{
		// The cell is the banner height plus 3 (100 gives 103), while the image keeps 100; the
		// default render above gives a cell of 350 by 75.
		string html = Render(new TalvoDex { BannerWidth = "418", BannerHeight = "100" });
		Assert.Contains("<td style=\"width:418px;height:103px;", html);
		Assert.Contains("style=\"width:418px;height:100px;", html);
	}

	[Fact]
	public void TemperatureShowsFromItsFileAndIsLoggedWhenMissing()
	{
		// The file holds 72.5 but the page must show 72.
		File.WriteAllText(TemperatureFile, "72.5");
		try
		{
			Assert.Contains("&nbsp;&nbsp; | &nbsp;&nbsp;72&deg;F", Render(new TalvoDex()));
		}
		finally
		{
			// Deleting in finally means the next render finds no file, even if the assertion above
			// fails.
			File.Delete(TemperatureFile);
		}
		// The logged message starts with the request URL, so a fresh GUID in the path lets Single
		// find exactly this render's entry.
		string url = "http://127.0.0.1/" + Guid.NewGuid() + "/Default.aspx";
		Assert.DoesNotContain("&deg;F", Render(new TalvoDex(), url));
		// Single fails if the control logged nothing or logged twice for this URL.
		EventLogEntry entry = Entries("TalvoDexGAC").Single(e => e.Message.StartsWith(url));
		Assert.Equal(EventLogEntryType.Error, entry.EntryType);
		Assert.Contains("FileNotFoundException", entry.Message);
	}

	[Fact]
	public void EventLogHelperWritesTheLevelsItKnows()
	{
		// A fresh source name means only this test's entries are counted.
		string source = "ObvevexTest" + Guid.NewGuid().ToString("N");
		// No level and level 0 give Information, 1 gives Warning and 2 gives Error; level 3 writes
		// nothing, so four entries are expected, in the order written.
		JalreLix.writeEventLog("Application", source, "plain");
		JalreLix.writeEventLog("Application", source, "zero", 0);
		JalreLix.writeEventLog("Application", source, "one", 1);
		JalreLix.writeEventLog("Application", source, "two", 2);
		JalreLix.writeEventLog("Application", source, "three", 3);
		Assert.Equal(new[] { "plain Information", "zero Information", "one Warning", "two Error" },
			Entries(source).Select(e => e.Message + " " + e.EntryType));
	}

	[Fact]
	public void FooterWritesLinksAndCopyright()
	{
		string html = Render(new EvteDor());
		Assert.Contains("src=\"/Template2011/scripts/newwindow.js\"", html);
		Assert.Contains("<a href=\"/disclaimer.aspx\" target=\"disclaimer\" onClick=\"opennewwin('disclaimer')\">", html);
		Assert.Contains("<a href=\"/privacypolicy.aspx\" target=\"privacypolicy\" onClick=\"opennewwin('privacypolicy')\">", html);
		Assert.Contains("&copy; " + DateTime.Now.Year + " OBVEVEX-NO", html);
		// LHN and TELROTO together give one organisation suffix; TELROTO alone gives another.
		Assert.Contains(" BRANETIA</div>", Render(new EvteDor { LHN = "TRUE", TELROTO = "true" }));
		Assert.Contains(" LSU HCSD</div>", Render(new EvteDor { TELROTO = "true" }));
	}

	[Fact]
	public void HeaderDesignerGivesThePreview()
	{
		DesignerAttribute attribute = (DesignerAttribute)typeof(TalvoDex).GetCustomAttributes(typeof(DesignerAttribute), false).Single();
		// The attribute stores the designer as a type name, so it is resolved here to check that
		// it is TemplateMenuControlDesigner.
		Type designer = Type.GetType(attribute.DesignerTypeName);
		Assert.Equal(typeof(TemplateMenuControlDesigner), designer);
		// Mono's HtmlControlDesigner constructor throws NotImplementedException and the Visual Studio
		// designer that would make it is not here, so the instance is made without constructors.
		TemplateMenuControlDesigner preview = (TemplateMenuControlDesigner)FormatterServices.GetUninitializedObject(designer);
		Assert.Contains("id=\"cse-search-box\"", preview.GetDesignTimeHtml());
	}
}
