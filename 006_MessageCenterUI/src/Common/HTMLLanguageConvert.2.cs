/*
 * Turns a string with simple tags into a list of styled text pieces. GetHTMLFromString works in
 * three passes. First it strips each <...> tag, recording where the tag stood in the tag-free text
 * and cutting that text into paragraphs at the tag positions. Then it pairs start and closing tags
 * into style spans. Last, it gives each paragraph the styles of every span that fully covers it.
 * Tags, paragraphs and spans all use indices into the stripped text, which is what lets the three
 * passes be compared.
 */
using MessageCenterUI.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MessageCenterUI.Common
{
  public class HTMLLanguageConvert
  {
    /// <summary>
    /// For "&lt;b&gt;Hi&lt;/b&gt; there&lt;c#FF0000&gt;red&lt;/c&gt;" the tags sit at 0, 2, 8 and
    /// 11, and the paragraphs are "Hi" [0,2], " there" [2,8] and "red" [8,11]. The spans are color
    /// [8,11] and bold [0,2], so the result is a bold "Hi", a plain " there" and a red "red".
    /// </summary>
    public static List<HTML_FONT_STYLE> GetHTMLFromString(string src)
    {
      int head = 0;
      int tail = 0;
      List<TAG_ITEM> tag_list = new List<TAG_ITEM>();
      List<PARAGRAPH_ITEM> paragraph_list = new List<PARAGRAPH_ITEM>();

      //提取标签
      int pabegin = 0;
      do
      {
        head = src.IndexOf('<');
        tail = src.IndexOf('>');
        if (head != -1 && tail != -1 && tail > head)
        {
          //标签截取
          TAG_ITEM item = new TAG_ITEM();
          item.pos = head;
          item.content = src.Substring(head, tail - head + 1);
          // A '/' anywhere inside the tag marks it as a closing tag.
          item.is_start = item.content.IndexOf('/') != -1 ? false : true;
          item.is_matched = false;
          tag_list.Add(item);
          src = src.Remove(head, tail - head + 1);
          // head is an index into the already-stripped text, so pabegin..head is the text between
          // the previous tag and this one; back-to-back tags give an empty range and no paragraph.
          if (head > pabegin)
          {
            //段落截取
            PARAGRAPH_ITEM paragraph_item = new PARAGRAPH_ITEM();
            paragraph_item.begin = pabegin;
            paragraph_item.end = head;
            paragraph_item.content = src.Substring(pabegin, head - pabegin);
            paragraph_list.Add(paragraph_item);
            pabegin = head;
          }
        }
      } while (head != -1 && tail != -1 && tail > head);

      //标签匹配
      List<ANALYSE_ITEM> da_list = new List<ANALYSE_ITEM>();
      // Start tags are taken from last to first, and each takes the first later closing tag that
      // is still free, so nested tags pair inner-first. Tag names are not compared, so any closing
      // tag can close any start tag.
      for (int i = tag_list.Count() - 1; i >= 0; i--)
      {
        if (tag_list[i].is_start)
        {
          bool is_mached = false;
          int j;
          for (j = i + 1; j < tag_list.Count(); j++)
          {
            if (!tag_list[j].is_start && !tag_list[j].is_matched)
            {
              is_mached = true;
              break;
            }
          }

          // One unpaired start tag ends matching for every start tag before it as well.
          if (!is_mached)
            break;

          //标签解析
          ANALYSE_ITEM item = new ANALYSE_ITEM();
          item.begin = tag_list[i].pos;
          item.end = tag_list[j].pos;
          item.content = tag_list[i].content + "|" + tag_list[j].content;
          if (tag_list[i].content.ToLowerInvariant().IndexOf("<f") >= 0)
          {
            item.style = FONT_STYLE.FONT_STYLE_SIZE;
            item.para = 14;
          }
          else if (tag_list[i].content.ToLowerInvariant().IndexOf("<c") >= 0)
          {
            item.style = FONT_STYLE.FONT_STYLE_COLOR;
            // Stripping '<', '>', '#' and then the tag's own leading 'c' leaves the hex digits, so
            // "<c#FF0000>" yields 0xFF0000 and "<c#CCCCCC>" yields 0xCCCCCC. A tag that is not plain
            // hex after stripping makes ToInt32 throw.
            string colorstr = tag_list[i].content.ToLowerInvariant().Replace('<', ' ');
            colorstr = colorstr.Replace('>', ' ');
            colorstr = colorstr.Replace('#', ' ');
            colorstr = colorstr.Trim().Substring(1).Trim();
            item.para = System.Convert.ToInt32(colorstr, 16);
          }
          else if (tag_list[i].content.ToLowerInvariant().IndexOf("<b") >= 0)
          {
            item.style = FONT_STYLE.FONT_STYLE_BOLD;
          }
          else if (tag_list[i].content.ToLowerInvariant().IndexOf("<i") >= 0)
          {
            item.style = FONT_STYLE.FONT_STYLE_ITALIC;
          }
          else if (tag_list[i].content.ToLowerInvariant().IndexOf("<u") >= 0)
          {
            item.style = FONT_STYLE.FONT_STYLE_UNDERLINE;
          }
          else if (tag_list[i].content.ToLowerInvariant().IndexOf("<a") >= 0)
          {
            item.style = FONT_STYLE.FONT_STYLE_HYPELINK;
          }

          da_list.Add(item);
          tag_list[i].is_matched = true;
          tag_list[j].is_matched = true;
        }
      }

      List<HTML_FONT_STYLE> html_style = new List<HTML_FONT_STYLE>();
      int hydex = 0;
      for (int i = 0; i < paragraph_list.Count(); i++)
      {
        HTML_FONT_STYLE font_style = new HTML_FONT_STYLE();
        font_style.content = paragraph_list[i].content;
        for (int j = 0; j < da_list.Count; j++)
        {
          // A span applies only when it covers the whole paragraph, ends included: bold [0,2]
          // covers "Hi" [0,2] but not " there" [2,8].
          if (da_list[j].begin <= paragraph_list[i].begin && da_list[j].end >= paragraph_list[i].end)
          {
            switch (da_list[j].style)
            {
              case FONT_STYLE.FONT_STYLE_SIZE:
                // For nested tags, da_list lists inner spans before the spans that enclose them,
                // so the first size kept is the innermost one and an enclosing span is skipped.
                // Here continue moves on to the next span. A kept range of 0 to 0 reads as nothing
                // kept yet.
                if ((font_style.font_begin != 0 || font_style.font_end != 0) &&
                  (da_list[j].begin <= font_style.font_begin && da_list[j].end >= font_style.font_end))
                  continue;//已经解析过大小
                font_style.font = da_list[j].para;
                font_style.font_begin = da_list[j].begin;
                font_style.font_end = da_list[j].end;
                break;
              case FONT_STYLE.FONT_STYLE_COLOR:
                if ((font_style.color_begin != 0 || font_style.color_end != 0) &&
                  (da_list[j].begin <= font_style.color_begin && da_list[j].end >= font_style.color_end))
                  continue;//已经解析过颜色
                font_style.color = da_list[j].para;
                font_style.color_begin = da_list[j].begin;
                font_style.color_end = da_list[j].end;
                break;
              case FONT_STYLE.FONT_STYLE_BOLD:
                font_style.bold = true;
                break;
              case FONT_STYLE.FONT_STYLE_ITALIC:
                font_style.italic = true;
                break;
              case FONT_STYLE.FONT_STYLE_UNDERLINE:
                font_style.underline = true;
                break;
              case FONT_STYLE.FONT_STYLE_HYPELINK:
                font_style.hypelink = true;
                // hydex counts across all paragraphs, so each linked paragraph gets its own index,
                // and one link covering two paragraphs uses two.
                font_style.hypelink_index = hydex;
                hydex++;
                break;
            }
          }
        }
        html_style.Add(font_style);
      }

      return html_style;
    }
  }

}
