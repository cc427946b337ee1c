// Stand-in for the device's soft keyboard (the SIP), Microsoft.WindowsCE.Forms.InputPanel:
// the device has one SIP, so every InputPanel shows and hides the same one.
namespace Microsoft.WindowsCE.Forms
{
public class InputPanel
	{
	internal static bool shown;
	internal static event System.EventHandler ShownChanged;
	public bool Enabled
		{
		get
			{
			return shown;
			}
		set
			{
			if (shown != value)
				{
				shown = value;
				if (ShownChanged != null)
					{
					ShownChanged (this, System.EventArgs.Empty);
					}
				}
			}
		}
	}
}
