/*
 * Debug menu list button whose Enabled check returns true for any UpdateFrame message.
 */
namespace DebugMenuView_ {
    public class ListItem : DrsGuiButtonWithTmp
    {
        protected override bool Enabled(Msg.UpdateFrame mes)
        {
            return true;
        }
    }
}
