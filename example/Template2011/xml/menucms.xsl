<?xml version="1.0" encoding="utf-8"?>
<!-- Turns menu.xml into the accordion markup: each header with class submenuheader followed by its
     submenu, and each nested group with class subsubmenuheader followed by its sub2menu. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:output method="html" omit-xml-declaration="yes" />

	<xsl:template match="/menu">
		<div class="accordionmenu">
			<xsl:apply-templates select="header" />
		</div>
	</xsl:template>

	<xsl:template match="header">
		<a class="submenuheader" href="#"><xsl:value-of select="@title" /></a>
		<div class="submenu">
			<ul><xsl:apply-templates select="link|group" /></ul>
		</div>
	</xsl:template>

	<xsl:template match="group">
		<li>
			<a class="subsubmenuheader" href="#"><xsl:value-of select="@title" /></a>
			<div class="sub2menu">
				<ul><xsl:apply-templates select="link" /></ul>
			</div>
		</li>
	</xsl:template>

	<xsl:template match="link">
		<li><a href="{@url}"><xsl:value-of select="@title" /></a></li>
	</xsl:template>
</xsl:stylesheet>
