/*
 * Supplies PDFsharp fonts for reports from .ttf files beside the executable. The static
 * constructor installs the resolver before either factory method runs. The resolver sends the
 * "fenmenia" family to its own file and every other family to "st".
 */
using System;
using System.IO;
using PdfSharp.Fonts;
using PdfSharp.Drawing;

namespace braderex.Method
{
    /// <summary>
    /// PDF报告字体：正文 st.ttf，签名 fenmenia.ttf，均在程序目录
    /// </summary>
    public class Font
    {
        static Font()
        {
            GlobalFontSettings.FontResolver = new Resolver();
        }

        static string FontFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".ttf");
        }

        /// <summary>
        /// 报告正文字体
        /// </summary>
        public static XFont FontSize(int size)
        {
            return new XFont("st", size);
        }

        /// <summary>
        /// 签名字体，字体文件不存在时返回null
        /// </summary>
        public static XFont SignFont()
        {
            // A missing file yields null rather than an XFont whose face would later fail to load
            // in GetFont.
            return File.Exists(FontFile("fenmenia")) ? new XFont("fenmenia", 16) : null;
        }

        class Resolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo(familyName == "fenmenia" ? "fenmenia" : "st", isBold, isItalic);
            }

            public byte[] GetFont(string faceName)
            {
                // faceName comes from ResolveTypeface, so only st.ttf or fenmenia.ttf are read; a
                // missing file throws here.
                return File.ReadAllBytes(FontFile(faceName));
            }
        }
    }
}
