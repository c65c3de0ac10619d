<?xml version="1.0" encoding="utf-8"?>
<!-- サークル情報の表示テンプレート（Circle.CreateXML の出力をHTMLにする） -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:output method="html" encoding="utf-8"/>
	<xsl:template match="/root/circle">
		<html>
			<head>
				<style>body { font-size: 9pt; margin: 4px; } th { text-align: left; vertical-align: top; white-space: nowrap; color: #666666; }</style>
			</head>
			<body>
				<b><xsl:value-of select="circleName"/></b>
				<xsl:if test="circleKana != ''"> (<xsl:value-of select="circleKana"/>)</xsl:if>
				<table>
					<tr><th>スペース</th><td><xsl:value-of select="concat(week, ' ', areaName, ' ', blockName, spaceNo, spaceNoSub)"/></td></tr>
					<tr><th>ペンネーム</th><td><xsl:value-of select="penName"/></td></tr>
					<tr><th>発行誌</th><td><xsl:value-of select="bookName"/></td></tr>
					<tr><th>ジャンル</th><td><xsl:value-of select="genreName"/></td></tr>
					<tr><th>説明</th><td><xsl:value-of select="description"/><xsl:if test="description2 != ''"><br/><xsl:value-of select="description2"/></xsl:if></td></tr>
					<xsl:apply-templates select="url | mailAddr | circlemsUrl | rssUrl"/>
					<tr><th>メモ</th><td><xsl:value-of select="memo"/></td></tr>
				</table>
			</body>
		</html>
	</xsl:template>
	<xsl:template match="url | circlemsUrl | rssUrl">
		<xsl:if test=". != ''">
			<tr><th><xsl:value-of select="substring-before(substring-after('|url:URL|circlemsUrl:Circle.ms|rssUrl:RSS|', concat('|', name(), ':')), '|')"/></th>
				<td><a href="{.}"><xsl:value-of select="."/></a></td></tr>
		</xsl:if>
	</xsl:template>
	<xsl:template match="mailAddr">
		<xsl:if test=". != ''">
			<tr><th>メール</th><td><a href="mailto:{.}"><xsl:value-of select="."/></a></td></tr>
		</xsl:if>
	</xsl:template>
</xsl:stylesheet>
