/*
 * Runs the example site's pages through the ASP.NET runtime and checks the combined HTML. Start
 * runs once to set the static Host field: it copies the example folder to a new temporary
 * directory and adds this build's DLLs to its bin folder. It then writes two extra pages that
 * point the menu control at missing files, and creates PageHost in a new application domain rooted
 * at that copy. Each test asks that host for one page by name.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Xunit;

// Serves a copy of the example site through the ASP.NET runtime in its own application domain.
public class PageHost : MarshalByRefObject
{
	/// <summary>
	/// SimpleWorkerRequest writes the whole response into the given writer, so the returned string
	/// is the page's HTML.
	/// </summary>
	public string Get(string page)
	{
		StringWriter text = new StringWriter();
		HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, "", text));
		return text.ToString();
	}
}

public class PageTests
{
	/// <summary>
	/// Built once for the class on first use, so all tests share one copied site and application
	/// domain.
	/// </summary>
	static readonly PageHost Host = Start();

	static PageHost Start()
	{
		string example = AppContext.BaseDirectory;
		// Walks up from the build output until a folder holding example/Default.aspx is found.
		while (!File.Exists(Path.Combine(example, "example", "Default.aspx")))
			example = Path.GetDirectoryName(example.TrimEnd(Path.DirectorySeparatorChar));
		example = Path.Combine(example, "example");
		string site = Path.Combine(Path.GetTempPath(), "obvevex-site-" + Guid.NewGuid());
		foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
		{
			// The part of the path after the example folder is kept, so subfolders are copied to
			// the same places under the new site.
			string target = site + file.Substring(example.Length);
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(file, target);
		}
		Directory.CreateDirectory(Path.Combine(site, "bin"));
		// The runtime loads the control assemblies from the site's bin folder; overwrite is
		// allowed because the example may already ship some of them.
		foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
			File.Copy(file, Path.Combine(site, "bin", Path.GetFileName(file)), true);
		MenuPage(site, "MissingXml.aspx", "XmlFileName=\"/Template2011/xml/missing.xml\"");
		MenuPage(site, "MissingJs.aspx", "JSIncludeName=\"/Template2011/scripts/missing.js\"");
		return (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", site);
	}

	/// <summary>
	/// Writes a page holding only the menu control with one extra attribute, so each test sees a
	/// single missing reference.
	/// </summary>
	static void MenuPage(string site, string name, string setting)
	{
		File.WriteAllText(Path.Combine(site, name), "<%@ Page Language=\"C#\" %>\n" +
			"<%@ Register TagPrefix=\"menu\" Namespace=\"OBVEVEX.TemplateCustomControl\" Assembly=\"OBVEVEXTemplateCustomControl\" %>\n" +
			"<menu:OBVEVEXTemplate2011Menu runat=\"server\" " + setting + " />\n");
	}

	[Fact]
	public void DefaultPageHoldsHeaderMenuAndFooter()
	{
		string html = Host.Get("Default.aspx");
		Assert.Contains("<form action=\"/GoogleSearchResults.aspx\" id=\"cse-search-box\"", html);
		Assert.Contains("@import url(\"/Template2011/css/ddAccordion.css\")", html);
		Assert.Contains("<script type=\"text/javascript\" src=\"/Template2011/scripts/ddAccordion.js\">", html);
		Assert.Contains("<a class=\"submenuheader\" href=\"#\">About Us</a><div class=\"submenu\">", html);
		Assert.Contains("<a class=\"subsubmenuheader\" href=\"#\">Health Sciences</a><div class=\"sub2menu\">", html);
		Assert.DoesNotContain("menuerror", html);
		Assert.Contains("&copy; " + DateTime.Now.Year + " OBVEVEX-NO", html);
	}

	[Fact]
	public void MissingMenuXmlFallsBackToTheDefaultMenuWithNoticeAndPrompt()
	{
		string html = Host.Get("MissingXml.aspx");
		// A missing XML file shows a notice and a mailto prompt, and the default menu is still
		// built.
		Assert.Contains("<p class=\"menuerror\">Error:  Using Default menu , given menu xml doesn't exist.</p>", html);
		Assert.Contains("<a href=\"mailto:Webmaster@obvevex.example?subject=OBVEVEX Webpage:  Reference(s) Incorrect&body=OBVEVEX Webpage: XML Reference, ", html);
		Assert.Contains("<a class=\"submenuheader\" href=\"#\">About Us</a>", html);
	}

	[Fact]
	public void MissingScriptAloneShowsItsNoticeAndPrompt()
	{
		string html = Host.Get("MissingJs.aspx");
		// A missing script shows its own notice, and the default ddAccordion.js is still included.
		Assert.Contains("<p class=\"menuerror\">Error:  Using Default js file, given js file doesn't exist.</p>", html);
		Assert.Contains("&body=OBVEVEX Webpage: JS Reference  Incorrect.", html);
		Assert.Contains("src=\"/Template2011/scripts/ddAccordion.js\"", html);
	}
}
