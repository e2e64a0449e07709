/*
 * Supplies the design surface with a fixed block of HTML, so the associated control shows as a
 * banner, search box, row of school links and quick-link menu while a page is edited. The HTML is
 * built as one verbatim string and returned unchanged. Nothing is read from the control, its
 * properties or the page, so every instance looks the same in the designer.
 */
using System.Web.UI; 

namespace OBVEVEX.CustomControl.Design {
    /// <summary>
    /// Derives from ControlDesigner so the designer host can ask it for preview markup. Only
    /// GetDesignTimeHtml is overridden, and all other design-time behavior comes from the base
    /// class.
    /// </summary>
    public class TemplateMenuControlDesigner : System.Web.UI.Design.ControlDesigner {
        /// <summary>
        /// Called by the designer host when it needs to draw the control. It takes no input and
        /// keeps no state, so repeated calls return identical text, and changing the preview means
        /// editing the literal below.
        /// </summary>
        public override string GetDesignTimeHtml() {
            // In a verbatim string each doubled quote becomes a single quote in the HTML, and line
            // breaks and indentation are kept as written. Every style is inline, so the preview
            // carries its own layout, with the table fixed at 980px and centered by auto margins.
            // The date, time and temperature in the third row are literal text, not computed. The
            // quick-links select navigates to the chosen option's value through its onchange
            // handler, and its first option has an empty value.
            string output = @"
<div style=""background-image: url(/Template2011/images/top-bg-sub.jpg); background-repeat: repeat-x;"">
<table style=""width:980px;margin:0 auto;border-collapse: collapse;border-style: none;border-width: 0;border-spacing:0;"">
      
      <tr style=""padding:0;"">
        <td style=""width:350px;height:77px;vertical-align:middle;padding:0;""><a href=""/""><img style=""border: none;"" src=""/Template2011/images/banner-obvevex-no-color.png"" alt=""Example University"" width=""418"" height=""72"" /></a></td>
        <td style=""padding:0;color: #333333;font-size: 13px;font-family: Arial, Helvetica, sans-serif;padding-top: 13px;text-align: right;vertical-align: top;"">
		<p style=""margin-top: 0em;margin-bottom: .5em;""><a href=""#"" style=""text-decoration: none;"">Career Opportunities</a> | <a style=""text-decoration: none;"" href=""#"">Contact</a></p>
<form action=""/GoogleSearchResults.aspx"" id=""cse-search-box"" style=""float:right;padding:0; margin:0;"">
  <div>
    <input style=""padding:0; margin:0;"" type=""hidden"" name=""cx"" value=""YOUR_SEARCH_ENGINE_ID"" />
    <input style=""padding:0; margin:0;"" type=""hidden"" name=""cof"" value=""FORID:10"" />
    <input style=""padding:0; margin:0;"" type=""hidden"" name=""ie"" value=""UTF-8"" />
    <label for=""q"">Search:</label><input style=""padding:0; margin:0;"" type=""text"" name=""q"" id=""q"" size=""28"" />
    <input style=""padding:0; margin:0;"" type=""submit"" name=""sa"" value=""Search"" />
  </div>
</form>
</td>
      </tr>
      				<tr>
        				<td colspan=""2"" style=""margin:0 auto; vertical-align:top;"">
        					<div style=""width:980px;margin:0 auto;padding:0;margin-top:-3px;text-align:center;"">
       							<span style=""color: #666666;font-weight: bold;font-style: normal;font-variant: normal;font-size: 9pt;font-family: Arial, Helvetica, sans-serif;text-decoration: none;margin-left: 1em;margin-right: 1em;""><a href=""http://alliedhealth.university.example/"">School of Allied Health Professions</a></span>
							<span style=""color: #666666;font-weight: bold;font-style: normal;font-variant: normal;font-size: 9pt;font-family: Arial, Helvetica, sans-serif;text-decoration: none;margin-left: 1em;margin-right: 1em;""><a href=""http://www.dentistry.university.example/"">School of Dentistry</a></span>
							<span style=""color: #666666;font-weight: bold;font-style: normal;font-variant: normal;font-size: 9pt;font-family: Arial, Helvetica, sans-serif;text-decoration: none;margin-left: 1em;margin-right: 1em;""><a href=""http://graduatestudies.university.example/"">School of Graduate Studies</a></span>        
							<span style=""color: #666666;font-weight: bold;font-style: normal;font-variant: normal;font-size: 9pt;font-family: Arial, Helvetica, sans-serif;text-decoration: none;margin-left: 1em;margin-right: 1em;""><a href=""http://www.medschool.university.example/"">School of Medicine</a></span>
       							<span style=""color: #666666;font-weight: bold;font-style: normal;font-variant: normal;font-size: 9pt;font-family: Arial, Helvetica, sans-serif;text-decoration: none;margin-left: 1em;margin-right: 1em;""><a href=""http://nursing.university.example/"">School of Nursing</a></span>
							<span style=""color: #666666;font-weight: bold;font-style: normal;font-variant: normal;font-size: 9pt;font-family: Arial, Helvetica, sans-serif;text-decoration: none;margin-left: 1em;margin-right: 1em;""><a href=""http://publichealth.university.example/"">School of Public Health</a></span>           			
        					</div>
					</td>
      				</tr>      
      <tr style=""padding:0;"">
        <td  style=""padding:0;color: #FFFFFF;font-size: 1em;font-family: Arial, Helvetica, sans-serif;height: 26px;text-align: left;vertical-align: middle;"">Wednesday, February 09, 2011 &nbsp;&nbsp;9:33 AM&nbsp;&nbsp; | &nbsp;&nbsp;46&deg;F
 </td>
        <td style=""padding:0;text-align:right;vertical-align:middle;color: #FFFFFF;	font-size: 13px;font-family: Arial, Helvetica, sans-serif;text-align:right;vertical-align:middle;""><!-- Quicklinks Section //-->
   
   <form name=""ctl01"" method=""post"" action=""default.aspx"" id=""ctl01"" style=""padding:0; margin:0;"">
   	<p style=""margin:0;"">
		<select name=""ctl02"" onchange=""location.href=this.value"">
	<option value="""">Quick Links</option>
	<option value=""https://mail.university.example/owa/"">Webmail</option>
	<option value=""https://intranet.university.example/citrix.htm"">Desktop / PSDesktop</option>
	<option value=""/no/directory/employeesearch.asp"">Employee Search</option>
	<option value=""https://intranet.university.example/"">Intranet</option>
</select>
   		</p>
   		</form>
   
   
   
</td>
      </tr>
    </table></div>

";

            // Returned as-is with no encoding or escaping, so the designer renders whatever markup
            // the literal holds. An unbalanced tag in it would show up as a broken preview.
            return output;
        }
    }
}
