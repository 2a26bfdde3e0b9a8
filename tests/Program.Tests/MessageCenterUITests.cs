using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MessageCenterUI;
using MessageCenterUI.Common;
using MessageCenterUI.Model;
using Xunit;

namespace Program.Tests
{
    public class MessageCenterUITests
    {
        /// <summary>
        /// A size tag and a colour tag whose digits are all C enclose plain and bold text: both
        /// runs take size 14 and colour 0xCCCCCC, and only the inner one is bold.
        /// </summary>
        [Fact]
        public void NestedTagsStyleEveryEnclosedRun()
        {
            List<HTML_FONT_STYLE> html = HTMLLanguageConvert.GetHTMLFromString("<f20><c#CCCCCC>grey <b>bold</b></c></f>");

            Assert.Equal(2, html.Count);
            Assert.Equal("grey ", html[0].content);
            Assert.Equal(14, html[0].font);
            Assert.Equal(0xCCCCCC, html[0].color);
            Assert.False(html[0].bold);
            Assert.Equal("bold", html[1].content);
            Assert.Equal(14, html[1].font);
            Assert.Equal(0xCCCCCC, html[1].color);
            Assert.True(html[1].bold);
        }

        /// <summary>
        /// Links are numbered in order, the text between them is no link, and a colour around a
        /// link colours it.
        /// </summary>
        [Fact]
        public void LinksAreNumberedInOrder()
        {
            List<HTML_FONT_STYLE> html = HTMLLanguageConvert.GetHTMLFromString("<a>one</a> and <c#3366FF><a>two</a></c>");

            Assert.Equal(3, html.Count);
            Assert.True(html[0].hypelink);
            Assert.Equal(0, html[0].hypelink_index);
            Assert.Equal(" and ", html[1].content);
            Assert.False(html[1].hypelink);
            Assert.Equal("two", html[2].content);
            Assert.True(html[2].hypelink);
            Assert.Equal(1, html[2].hypelink_index);
            Assert.Equal(0x3366FF, html[2].color);
        }

        /// <summary>
        /// Both document records send the receive time in milliseconds; the model keeps seconds,
        /// which the document groups compare with today's midnight.
        /// </summary>
        [Fact]
        public void DocTimestampIsKeptInSeconds()
        {
            ConstDefine.DocMessage_IPC message = new ConstDefine.DocMessage_IPC();
            message.DocTimestamp = 1700000000999;
            ConstDefine.DocUpdate_IPC update = new ConstDefine.DocUpdate_IPC();
            update.DocTimestamp = 1700000000999;
            DocMessage from_message = new DocMessage();
            DocMessage from_update = new DocMessage();

            from_message.CopyFromDocMessage_IPC(message);
            from_update.CopyFromDocUpdate_IPC(update);

            Assert.Equal(1700000000, from_message.DocTimestamp);
            Assert.Equal(1700000000, from_update.DocTimestamp);
        }

        /// <summary>
        /// A normal tip keeps its close options, its icon rows, its text rows and its fold status.
        /// </summary>
        [Fact]
        public void NormalMessageKeepsCloseOptionsRowsAndFoldStatus()
        {
            ConstDefine.NormalMessage_IPC message = new ConstDefine.NormalMessage_IPC();
            message.CloseOption = new IntPtr[10];
            message.CloseOption[0] = Marshal.StringToHGlobalUni("Later");
            message.CloseOption[1] = Marshal.StringToHGlobalUni("Never");
            message.CloseOptionLength = 2;
            message.Items = new IntPtr[1024];
            message.Items[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ConstDefine.ITEM_DATA)));
            Marshal.StructureToPtr(new ConstDefine.ITEM_DATA { Name = "Fan", LabelTxt = "On" }, message.Items[0], false);
            message.ItemsLength = 1;
            message.ItemsTxt = new IntPtr[1024];
            message.ItemsTxt[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ConstDefine.ITEM_DATA_TXT)));
            Marshal.StructureToPtr(new ConstDefine.ITEM_DATA_TXT { Title = "Disk", Description = "Almost full" }, message.ItemsTxt[0], false);
            message.ItemsTxtLength = 1;
            message.FoldStatus = ConstDefine.FOLD_STATUS.FOLD_STATUS_FOLD;
            NormalMessage normal = new NormalMessage();

            normal.CopyFromNormalMessage_IPC(message);

            Assert.Equal(new List<string> { "Later", "Never" }, normal.CloseOption);
            Assert.Equal("Fan", Assert.Single(normal.Items).Name);
            Assert.Equal("On", normal.Items[0].LabelTxt);
            Assert.Equal("Disk", Assert.Single(normal.ItemsTxt).Title);
            Assert.Equal("Almost full", normal.ItemsTxt[0].Description);
            Assert.Equal(ConstDefine.FOLD_STATUS.FOLD_STATUS_FOLD, normal.FoldStatus);
        }
    }
}
