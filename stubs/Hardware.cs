// Stand-in for Basic4ppc's Hardware library (System.Hardware) on a device with a 240x320 screen:
// it reports the SIP that InputPanel shows and hides.
namespace System
{
public class Hardware : System.IDisposable
	{
	public event System.EventHandler SIPChanged;
	public Hardware()
		{
		Microsoft.WindowsCE.Forms.InputPanel.ShownChanged += OnShownChanged;
		}
	void OnShownChanged (object sender, System.EventArgs e)
		{
		if (SIPChanged != null)
			{
			SIPChanged (this, e);
			}
		}
	public bool SIPEnabled
		{
		get
			{
			return Microsoft.WindowsCE.Forms.InputPanel.shown;
			}
		}
	public int SIPHeight
		{
		get
			{
			return 80;
			}
		}
	public void Dispose()
		{
		Microsoft.WindowsCE.Forms.InputPanel.ShownChanged -= OnShownChanged;
		}
	}
}
