using System.Windows.Controls;

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// A tip card that a group places into one of its panels, sorts by level and time, updates in
    /// place and removes.
    /// </summary>
    public interface ITipsBase
    {
        bool EffectAnimationTag { get; set; }

        void UpdateContext(object context);

        void InsertIntoParent(Panel parent_container, object data_context, bool animation, int index = 0);

        void RemoveTips(bool animation = true);

        ConstDefine.TIPS_LEVEL GetTipsLevel();

        long GetTipsTimestamp();
    }
}
