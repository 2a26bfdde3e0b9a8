/*
 * Turns a power IPC record into a title and a managed list of item records, reading each item from
 * its own pointer.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MessageCenterUI.Model
{
    public class PowerMessage
    {
        public string TitleTxt { get; set; }
        public List<ConstDefine.ITEM_DATA> Items { get; set; } = new List<ConstDefine.ITEM_DATA>();

        public void CopyFromPowerMessage_IPC(ConstDefine.PowerMessage_IPC message)
        {
            this.TitleTxt = message.TitleTxt;
            this.Items = new List<ConstDefine.ITEM_DATA>();
            for (int i = 0; i < message.ItemsLength; i++)
            {
                // Each slot is an unmanaged pointer; an ItemsLength of zero leaves Items empty.
                this.Items.Add((ConstDefine.ITEM_DATA)Marshal.PtrToStructure(message.Items[i], typeof(ConstDefine.ITEM_DATA)));
            }
        }
    }
}
