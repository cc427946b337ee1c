// Stand-in for Basic4ppc's HTTP library over System.Net: a request and its response, read in a code page.
namespace HTTP
{
public class WebRequest
	{
	System.Net.HttpWebRequest request;
	public WebRequest (string url, int codePage)
		{
		request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create (url);
		}
	public string ContentType
		{
		set
			{
			request.ContentType = value;
			}
		}
	public string UserAgent
		{
		set
			{
			request.UserAgent = value;
			}
		}
	public int TimeOut
		{
		set
			{
			request.Timeout = value;
			}
		}
	public System.Net.WebResponse GetResponse()
		{
		return request.GetResponse();
		}
	}
public class WebResponse
	{
	System.Text.Encoding encoding;
	public System.Net.WebResponse Value;
	public WebResponse (int codePage)
		{
		encoding = System.Text.Encoding.GetEncoding (codePage);
		}
	public string GetString()
		{
		return new System.IO.StreamReader (Value.GetResponseStream(), encoding).ReadToEnd();
		}
	public void Close()
		{
		Value.Close();
		}
	}
}
