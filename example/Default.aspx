<%@ Page Language="C#" %>
<%@ Register TagPrefix="header" Namespace="OBVEVEX.CustomControl" Assembly="Design" %>
<%@ Register TagPrefix="menu" Namespace="OBVEVEX.TemplateCustomControl" Assembly="OBVEVEXTemplateCustomControl" %>
<%@ Register TagPrefix="footer" Namespace="OBVEVEX.CustomControl" Assembly="OBVEVEXCustomControl" %>
<!DOCTYPE html>
<html>
<head>
	<title>Campus Template</title>
</head>
<body>
	<header:TalvoDex runat="server" />
	<div style="width:980px;margin:0 auto;">
		<div style="width:220px;float:left;">
			<menu:OBVEVEXTemplate2011Menu runat="server" />
		</div>
		<div style="margin-left:240px;">
			<h1>Campus Template</h1>
			<p>The header, the menu and the footer of the campus template.</p>
		</div>
		<div style="clear:both;"></div>
	</div>
	<footer:EvteDor runat="server" />
</body>
</html>
