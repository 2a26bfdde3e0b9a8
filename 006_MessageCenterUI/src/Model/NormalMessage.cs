/*
 * Turns a general tip's IPC struct into a TipsBase object that holds ordinary lists. The fields
 * shared by all tips go through CopyTipsBase. The close options, items and text items each arrive
 * with their own length field. ReadStrings and ReadStructs turn them into lists, reading only as
 * many entries as that length gives.
 */
using System.Collections.Generic;

namespace MessageCenterUI.Model
{
    public class NormalMessage : TipsBase
    {
        public bool HideClose { get; set; }
        /// <summary>
        /// The lists start empty, so a NormalMessage that has not yet been copied into gives empty
        /// lists rather than null.
        /// </summary>
        public List<string> CloseOption { get; set; } = new List<string>();
        public string TitleIcon { get; set; }
        public string TitleTxt { get; set; }
        public string ContentTxt { get; set; }
        public bool ContentShowhtml { get; set; }
        public string BottomTxt { get; set; }
        public string BtnTxt { get; set; }
        public string BtnSubTxt { get; set; }
        public string Des { get; set; }
        public ConstDefine.TIPS_LEVEL DesLevel { get; set; }
        public List<ConstDefine.ITEM_DATA> Items { get; set; } = new List<ConstDefine.ITEM_DATA>();
        public List<ConstDefine.ITEM_DATA_TXT> ItemsTxt { get; set; } = new List<ConstDefine.ITEM_DATA_TXT>();
        /// <summary>
        /// There are three separate click actions: one for the main button, one for the sub button
        /// and one for an item.
        /// </summary>
        public ConstDefine.ACTION_AFTER_CLICK ActionBtnMain { get; set; }
        public ConstDefine.ACTION_AFTER_CLICK ActionBtnSub { get; set; }
        public ConstDefine.ACTION_AFTER_CLICK ActionItem { get; set; }
        public ConstDefine.FOLD_STATUS FoldStatus { get; set; }

        public void CopyFromNormalMessage_IPC(ConstDefine.NormalMessage_IPC message)
        {
            CopyTipsBase(message.Guid, message.GuidDes, message.Timestamp, message.Level, message.Type, message.ShowMode);
            this.HideClose = message.HideClose;
            // The length field sets how many CloseOption entries are read. The list is replaced by
            // a new one, not added to.
            this.CloseOption = ReadStrings(message.CloseOption, message.CloseOptionLength);
            this.TitleIcon = message.TitleIcon;
            this.TitleTxt = message.TitleTxt;
            this.ContentTxt = message.ContentTxt;
            this.ContentShowhtml = message.ContentShowhtml;
            this.BottomTxt = message.BottomTxt;
            this.BtnTxt = message.BtnTxt;
            this.BtnSubTxt = message.BtnSubTxt;
            this.Des = message.Des;
            this.DesLevel = message.DesLevel;
            // ItemsTxt is read in the same way as Items, using its own length field.
            this.Items = ReadStructs<ConstDefine.ITEM_DATA>(message.Items, message.ItemsLength);
            this.ItemsTxt = ReadStructs<ConstDefine.ITEM_DATA_TXT>(message.ItemsTxt, message.ItemsTxtLength);
            this.ActionBtnMain = message.ActionBtnMain;
            this.ActionBtnSub = message.ActionBtnSub;
            this.ActionItem = message.ActionItem;
            this.FoldStatus = message.FoldStatus;
        }
    }
}
