/*
 * Renders a collapsible site menu as an ASP.NET server control. It emits a stylesheet import, a
 * jQuery loader, an accordion script include and its setup, and then the HTML produced by running
 * an XSL transform over an XML menu file. Render first calls OBVEVEXTemplateMenu to fill null
 * settings with defaults and clear the error flags. It then maps each site-relative path to disk
 * and swaps any missing file for its default path, setting a flag. Each set flag adds an error
 * paragraph and a reference name to a mailto prompt, which is opened in OBVEVEXTemplateMenu and
 * closed in Render. All error text is written before the menu markup itself.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Xml.Xsl;

namespace OBVEVEX.TemplateCustomControl
{
    /// <summary>
    /// Declares ASP.NET fragment caching for this control with a 300-second duration.
    /// </summary>
    [PartialCachingAttribute(300)]
    public class OBVEVEXTemplate2011Menu : Control
    {
        /// <summary>
        /// Address used in the mailto prompt and in the transform failure text. OBVEVEXTemplateMenu
        /// replaces a null or empty value with the default before it is used.
        /// </summary>
        private string webmastercontact;
        /// <summary>
        /// Site-relative URL imported by the emitted style block. Render checks that it exists on
        /// disk and falls back to the default stylesheet path otherwise.
        /// </summary>
        public string StylesheetName 
        {
            get
            {
                return stylesheet;
            }
            set
            {
                stylesheet = value;
            }
        }
        /// <summary>
        /// Site-relative URL used as the src of the accordion script tag. It is checked on disk
        /// like the stylesheet and replaced by the default if missing.
        /// </summary>
        public string JSIncludeName
        {
            get
            {
                return jsinclude;
            }
            set
            {
                jsinclude = value;
            }
        }
        /// <summary>
        /// Site-relative path of the menu XML. Render maps it to a disk path for the transform and
        /// falls back to the default file if it is absent.
        /// </summary>
        public string XmlFileName 
        {
            get
            {
                return xmlfilename;
            }
            set
            {
                xmlfilename = value;
            }
        }
        /// <summary>
        /// Site-relative path of the XSL that turns the menu XML into HTML. It is mapped and
        /// defaulted the same way as XmlFileName.
        /// </summary>
        public string XslFileName 
        {
            get
            {
                return xslfilename;
            }
            set
            {
                xslfilename = value;
            }
        }
        public string WebmasterContact 
        {
            get
            {
                return webmastercontact;
            }
            set
            {
                webmastercontact = value;
            }
        }

        
        /// <summary>
        /// Prepares per-render state and must run first in Render. It fills null settings with
        /// defaults, clears the four error flags so an earlier render's results do not carry over,
        /// and restarts contactmessage from scratch. Empty strings pass the null checks on the four
        /// paths; Render's length test handles those.
        /// </summary>
        public void OBVEVEXTemplateMenu()
        {
            if (XmlFileName == null) 
                XmlFileName = "/Template2011/xml/menu.xml";
            
            if (XslFileName == null) 
                XslFileName = "/Template2011/xml/menucms.xsl";
            
            if (StylesheetName == null) 
                StylesheetName = "/Template2011/css/ddAccordion.css";
            
            if (JSIncludeName == null) 
                JSIncludeName = "/Template2011/scripts/ddAccordion.js";
            
            // Only the contact address treats an empty string as unset here.
            if (webmastercontact == null || webmastercontact == "") 
                webmastercontact = "Webmaster@obvevex.example";
            
            // The flags start false on every render and are set only by the disk checks in Render.
            badcssfile = false;
            badjsfile = false;
            badxmlfile = false;
            badxslfile = false;

            // This deliberately leaves the mailto href and the body text open. Render appends
            // the failing references and then closes the attribute, the anchor and the paragraph,
            // so the two pieces must stay in this order.
            contactmessage = "<p class=\"menuerror\">Please contact <a href=\"mailto:" + WebmasterContact + "?subject=OBVEVEX Webpage:  Reference(s) Incorrect&body=OBVEVEX Webpage: ";
            
        }
        /// <summary>
        /// These defaults match the fallback paths used in OBVEVEXTemplateMenu and Render, so an
        /// unset property already points at the stock files.
        /// </summary>
        private string stylesheet = "/Template2011/css/ddAccordion.css";
        private string jsinclude = "/Template2011/scripts/ddAccordion.js";
        private string xmlfilename = "/Template2011/xml/menu.xml";
        private string xslfilename = "/Template2011/xml/menucms.xsl";
        /// <summary>
        /// Holds the mailto paragraph, which is built in two steps: opened in OBVEVEXTemplateMenu
        /// and closed in Render.
        /// </summary>
        private string contactmessage = "";
        /// <summary>
        /// Physical disk paths from Server.MapPath. The transform loads the XSL and reads the XML
        /// through these.
        /// </summary>
        private string XmlSystemFileName;
        private string XslSystemFileName;
        /// <summary>
        /// Markup collected during Render and written to the output last.
        /// </summary>
        private string strContent;

        /// <summary>
        /// Each flag is set when the given file was missing and its default path was substituted.
        /// </summary>
        private bool badcssfile;
        private bool badjsfile;
        private bool badxmlfile;
        private bool badxslfile;
        
        protected override void Render(System.Web.UI.HtmlTextWriter output)
        {
            OBVEVEXTemplateMenu();

            // Any path shorter than five characters is treated as unset. For example, "" or "a.js"
            // (4 characters) reverts to the default, while "/a.js" (5) is kept and checked on
            // disk.
            if (XmlFileName.Length < 5)
                XmlFileName = "/Template2011/xml/menu.xml";

            if (XslFileName.Length < 5)
                XslFileName = "/Template2011/xml/menucms.xsl";

            if (StylesheetName.Length < 5)
                StylesheetName = "/Template2011/css/ddAccordion.css";

            if (JSIncludeName.Length < 5) 
                JSIncludeName = "/Template2011/scripts/ddAccordion.js";

            try
            {
                // MapPath turns the site-relative URL into a disk path. If the file is absent, the
                // default XML is mapped without a second existence check and the flag is set. If
                // MapPath throws, the message goes into the output and XmlSystemFileName keeps its
                // previous value, which can make the transform below fail.
                if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(XmlFileName)))
                {
                    XmlSystemFileName = System.Web.HttpContext.Current.Server.MapPath(XmlFileName);
                }
                else
                {
                    XmlFileName = "/Template2011/xml/menu.xml";
                    XmlSystemFileName = System.Web.HttpContext.Current.Server.MapPath(XmlFileName);
                    badxmlfile = true;
                }
            }
            catch (System.Exception exc)
            {
                output.WriteLine(exc.Message);
            }

            try
            {
                // Same check and fallback as for the XML, feeding the path that
                // XslCompiledTransform.Load uses.
                if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(XslFileName)))
                {
                    XslSystemFileName = System.Web.HttpContext.Current.Server.MapPath(XslFileName);
                }
                else
                {
                    XslFileName = "/Template2011/xml/menucms.xsl";
                    XslSystemFileName = System.Web.HttpContext.Current.Server.MapPath(XslFileName);
                    badxslfile = true;
                }
            }
            catch (System.Exception exc)
            {
                output.WriteLine(exc.Message);
            }

            try
            {
                // The CSS and JS files are only checked, not kept as disk paths, because they are
                // emitted as URLs for the browser to fetch.
                if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(StylesheetName)))
                {
                    // leave it alone, it works.
                }
                else
                {
                    StylesheetName = "/Template2011/css/ddAccordion.css";
                    badcssfile = true;
                }
            }
            catch (System.Exception exc)
            {
                output.WriteLine(exc.Message);
            }
            try
            {
                if (File.Exists(System.Web.HttpContext.Current.Server.MapPath(JSIncludeName)))
                {
                    //leave it alone, it works.
                }
                else
                {
                    JSIncludeName = "/Template2011/scripts/ddAccordion.js";
                    badjsfile = true;
                }
            }

            catch (System.Exception exc)
            {
                output.WriteLine(exc.Message);
            }
            // After this line WebmasterContact is never empty for the rest of Render. The mailto
            // address in contactmessage was built earlier, from the same defaulted value.
            if (WebmasterContact == null || WebmasterContact == "")
                WebmasterContact = "Webmaster@obvevex.example";

            // The markup is assembled in a fixed order: stylesheet import, jQuery loader,
            // accordion script include, accordion setup, then the transformed menu.
            strContent = "<style type=\"text/css\" media=\"screen\">@import url(\"" + StylesheetName + "\");</style>\n";

            // JQuery
            strContent += "<script type=\"text/javascript\"> \n";
            // Try local JQuery first 
            strContent += "if (typeof jQuery == 'undefined') \n";
            // When jQuery is not yet defined, document.write adds a script tag for the local copy.
            strContent += "{ \n";
            strContent += "document.write(unescape(\"%3Cscript src='/Template2011/scripts/jquery.min1.7.2.js' type='text/javascript'%3E%3C/script%3E\")); \n";
            strContent += "} \n";

            // Otherwise try Google JQuery for speed (It's the best accepted way on the web)
            strContent += "if (typeof jQuery == 'undefined') \n";
            // The check repeats, and if jQuery is still undefined, a tag for the copy hosted on
            // ajax.googleapis.com is written.
            strContent += "{ \n";
            strContent += "document.write(unescape(\"%3Cscript src='//ajax.googleapis.com/ajax/libs/jquery/1.7.2/jquery.min.js' type='text/javascript'%3E%3C/script%3E\")); \n";
            strContent += "} \n";
            strContent += "</script> \n";

            // Include the accordion script
            strContent += "<script type=\"text/javascript\" src=\"" + JSIncludeName + "\">\n";
            // Because the script tag has a src, this block between its tags is not run by the
            // browser; it carries a licence notice that is sent out with the page.
            strContent += "/***********************************************\n";
            strContent += "* Accordion Content script- (c) Dynamic Drive DHTML code library (www.dynamicdrive.com)\n";
            strContent += "* Visit http://www.dynamicDrive.com for hundreds of DHTML scripts\n";
            strContent += "* This notice must stay intact for legal use\n";
            strContent += "**********************************************/\n";

            strContent += "</script>\n";

            // Script to initialize the accordions
            strContent += "<script type=\"text/javascript\">\n";

            // Sets up the first accordion group. Headers with class submenuheader toggle contents
            // with class submenu on click, with one open at a time and the open state kept for the
            // browser session.
            strContent += "    ddaccordion.init({\n";
            strContent += "        headerclass: \"submenuheader\", //Shared CSS class name of headers group\n";
            strContent += "        contentclass: \"submenu\", //Shared CSS class name of contents group\n";
            strContent += "        revealtype: \"click\", //Reveal content when user clicks or onmouseover the header? Valid value: \"click\", \"clickgo\", or \"mouseover\"\n";
            strContent += "        mouseoverdelay: 200, //if revealtype=\"mouseover\", set delay in milliseconds before header expands onMouseover\n";
            strContent += "        collapseprev: true, //Collapse previous content (so only one open at any time)? true/false \n";
            strContent += "        defaultexpanded: [], //index of content(s) open by default [index1, index2, etc] [] denotes no content\n";
            strContent += "        onemustopen: false, //Specify whether at least one header should be open always (so never all headers closed)\n";
            strContent += "        animatedefault: false, //Should contents open by default be animated into view?\n";
            strContent += "        persiststate: true, //persist state of opened contents within browser session?\n";
            strContent += "        toggleclass: [\"submenuheader\", \"submenuheaderopen\"], //Two CSS classes to be applied to the header when it's collapsed and expanded, respectively [\"class1\", \"class2\"]\n";
            strContent += "        //toggleclass: [\"\",\"\"],\n";
            strContent += "        //togglehtml: [\"suffix\", \"<img src='/Template2011/images/plus.gif' class='statusicon' />\", \"<img src='/Template2011/images/minus.gif' class='statusicon' />\"], //Additional HTML added to the header when it's collapsed and expanded, respectively  [\"position\", \"html1\", \"html2\"] (see docs)\n";
            strContent += "        animatespeed: \"fast\", //speed of animation: integer in milliseconds (ie: 200), or keywords \"fast\", \"normal\", or \"slow\"\n";
            strContent += "        oninit: function (headers, expandedindices) { //custom code to run when headers have initalized\n";
            strContent += "            //myiframe=window.frames[\"myiframe\"]\n";
            strContent += "            //if (expandedindices.length>0) //if there are 1 or more expanded headers\n";
            strContent += "            //\tmyiframe.location.replace(headers[expandedindices.pop()].getAttribute('href')) //Get \"href\" attribute of final expanded header to load into IFRAME\n";
            strContent += "        },\n";
            strContent += "        onopenclose: function (header, index, state, isuseractivated) { //custom code to run whenever a header is opened or closed\n";
            strContent += "            //if (state==\"block\" && isuseractivated==true){ //if header is expanded and as the result of the user initiated action\n";
            strContent += "            //\tmyiframe.location.replace(header.getAttribute('href'))\n";
            strContent += "            //}\n";
            strContent += "        }\n";
            strContent += "    })\n";

            // Sets up a second group for headers of class subsubmenuheader and contents of class
            // sub2menu, with the same options. The included script has to define ddaccordion2, or
            // this call fails in the browser.
            strContent += "    ddaccordion2.init({\n";
            strContent += "        headerclass: \"subsubmenuheader\", //Shared CSS class name of headers group\n";
            strContent += "        contentclass: \"sub2menu\", //Shared CSS class name of contents group\n";
            strContent += "        revealtype: \"click\", //Reveal content when user clicks or onmouseover the header? Valid value: \"click\", \"clickgo\", or \"mouseover\"\n";
            strContent += "        mouseoverdelay: 200, //if revealtype=\"mouseover\", set delay in milliseconds before header expands onMouseover\n";
            strContent += "        collapseprev: true, //Collapse previous content (so only one open at any time)? true/false \n";
            strContent += "        defaultexpanded: [], //index of content(s) open by default [index1, index2, etc] [] denotes no content\n";
            strContent += "        onemustopen: false, //Specify whether at least one header should be open always (so never all headers closed)\n";
            strContent += "        animatedefault: false, //Should contents open by default be animated into view?\n";
            strContent += "        persiststate: true, //persist state of opened contents within browser session?\n";
            strContent += "        toggleclass: [\"submenuheader\", \"submenuheaderopen\"], //Two CSS classes to be applied to the header when it's collapsed and expanded, respectively [\"class1\", \"class2\"]\n";
            strContent += "        //toggleclass: [\"\",\"\"],\n";
            strContent += "        //togglehtml: [\"suffix\", \"<img src='/Template2011/images/plus.gif' class='statusicon' />\", \"<img src='/Template2011/images/minus.gif' class='statusicon' />\"], //Additional HTML added to the header when it's collapsed and expanded, respectively  [\"position\", \"html1\", \"html2\"] (see docs)\n";
            strContent += "        animatespeed: \"fast\", //speed of animation: integer in milliseconds (ie: 200), or keywords \"fast\", \"normal\", or \"slow\"\n";
            strContent += "        oninit: function (headers, expandedindices) { //custom code to run when headers have initalized\n";
            strContent += "            //myiframe=window.frames[\"myiframe\"]\n";
            strContent += "            //if (expandedindices.length>0) //if there are 1 or more expanded headers\n";
            strContent += "            //\tmyiframe.location.replace(headers[expandedindices.pop()].getAttribute('href')) //Get \"href\" attribute of final expanded header to load into IFRAME\n";
            strContent += "        },\n";
            strContent += "        onopenclose: function (header, index, state, isuseractivated) { //custom code to run whenever a header is opened or closed\n";
            strContent += "            //if (state==\"block\" && isuseractivated==true){ //if header is expanded and as the result of the user initiated action\n";
            strContent += "            //\tmyiframe.location.replace(header.getAttribute('href'))\n";
            strContent += "            //}\n";
            strContent += "        }\n";
            strContent += "    })\n";
            strContent += "</script>\n";

            try
            {
                XslCompiledTransform trans = new XslCompiledTransform();
                MemoryStream streamOutput;
                StreamReader reader;
                string rawString;
                // Load compiles the stylesheet from its disk path. Transform then reads the XML by
                // path and writes the result into the memory stream.
                trans.Load(XslSystemFileName);
                streamOutput = new System.IO.MemoryStream();
                trans.Transform(XmlSystemFileName, null, streamOutput);
                // After writing, the stream's position is at its end, so it is rewound before the
                // text is read back.
                streamOutput.Seek(0, SeekOrigin.Begin);
                reader = new System.IO.StreamReader(streamOutput);
                rawString = reader.ReadToEnd();
                streamOutput.Close();

                // The menu HTML is appended only when the whole transform succeeds.
                strContent += rawString + "\n";
            }
            catch (System.Exception exc)
            {
                // On any failure the menu HTML is left out, but strContent still carries the CSS
                // and scripts. The notice, the four settings run together, and the exception text
                // are written ahead of that markup.
                output.WriteLine("<p>Transformation Failed! Menu will not display.  Please contact " + WebmasterContact + "</p>");
                output.WriteLine(StylesheetName + WebmasterContact + XmlFileName + XslFileName);
                output.WriteLine(exc.Message);
            }

            // Each set flag writes its own error paragraph now and adds a reference name to the
            // open mailto body. For example, a missing XML and CSS give a body ending "XML
            // Reference, CSS Reference ".
            if (badxmlfile)
            {
                output.WriteLine("<p class=\"menuerror\">Error:  Using Default menu , given menu xml doesn't exist.</p>");
                contactmessage += "XML Reference, ";
            }
            
            // The XSL flag adds its name in the same way, after XML and before CSS, so the names
            // always appear in this fixed order.
            if (badxslfile)
            {
                output.WriteLine("<p class=\"menuerror\">Error:  Using Default transformation, given menu xsl doesn't exist.</p>");
                contactmessage += "XSL Reference, ";
            }

            if (badcssfile)
            {
                output.WriteLine("<p class=\"menuerror\">Error:  Using Default css file, given css file doesn't exist.</p>");
                contactmessage += "CSS Reference ";
            }

            if (badjsfile)
            {
                output.WriteLine("<p class=\"menuerror\">Error:  Using Default js file, given js file doesn't exist.</p>");
                contactmessage += "JS Reference ";
            }
            
            // This closes the href opened in OBVEVEXTemplateMenu, puts the contact address as the
            // link text, and closes the paragraph.
            contactmessage = contactmessage 
                + " Incorrect.  URL is: <PLEASE INSERT WEBSITE URL HERE>  \">" 
                + WebmasterContact 
                + "</a> and send the URL.</p>";
            
            
            // The contact prompt is written only when one of these four flags is set.
            if (badxmlfile || badxslfile || badcssfile || badjsfile)
            {
                output.WriteLine(contactmessage);
            }
            try
            {
                // The assembled markup is written last, so every error paragraph and the contact
                // prompt appear above the menu.
                output.WriteLine(strContent);
            }
            catch (System.Exception exc)
            {
                output.WriteLine(exc.Message);
            }
        }
    }

}
