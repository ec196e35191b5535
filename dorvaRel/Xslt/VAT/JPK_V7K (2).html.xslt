<?xml version="1.0" encoding="utf-8"?>
<!-- Preview of a JPK_V7K (2) file for the declaration editor: the page of JPK_V7M (1).html.xslt, which reads every version by local name. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="JPK_V7M%20(1).html.xslt"/>
</xsl:stylesheet>
