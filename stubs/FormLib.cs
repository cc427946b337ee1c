// Stand-in for Basic4ppc's FormLib library: only the form property that the program sets.
namespace FormLib
{
public class FormLib
	{
	System.Windows.Forms.Form form;
	public FormLib (System.Windows.Forms.Form form, Dbasic.b4p b4p)
		{
		this.form = form;
		}
	public bool MinimizeBox
		{
		set
			{
			form.MinimizeBox = value;
			}
		}
	}
}
