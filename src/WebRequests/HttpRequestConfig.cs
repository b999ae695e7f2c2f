/*
 * Holds the settings for one HTTP request as pairs of getter and setter methods over private
 * fields, with no logic beyond storing and returning values. Starting values come from the field
 * initializers, which run before the constructor body; the constructor then sets the keep-alive
 * and redirect flags to false and the cookies, post bytes and text encoding to null. Setters store
 * what they are given as is, with no range or null checks.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RalleRex;
using RalleRex.Web;
using RalleRex.Web.OtherSource;
namespace WebRequests
{
	/// <summary>
	/// Internal, so only code in the same assembly can build or read these settings.
	/// </summary>
	internal class HttpRequestConfig
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Url()
		{
			return this.url;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUrl(string c)
		{
			this.url = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Method()
		{
			return this.method;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMethod(string c)
		{
			this.method = c;
		}
		/// <summary>
		/// Defaults to 100000; the setter takes any int, zero and negative included.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ReadWriteTimeout()
		{
			return this.readWriteTimeout;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetReadWriteTimeout(int c)
		{
			this.readWriteTimeout = c;
		}
		/// <summary>
		/// Defaults to 30000, a smaller value than the read/write timeout, with no range check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Timeout()
		{
			return this.timeout;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTimeout(int c)
		{
			this.timeout = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Accept()
		{
			return this.accept;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAccept(string c)
		{
			this.accept = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ContentType()
		{
			return this.contentType;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetContentType(string c)
		{
			this.contentType = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string UserAgent()
		{
			return this.userAgent;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUserAgent(string c)
		{
			this.userAgent = c;
		}
		/// <summary>
		/// Returns null unless SetTextEncoding has been called, because the constructor clears it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Encoding TextEncoding()
		{
			return this.textEncoding;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTextEncoding(Encoding c)
		{
			this.textEncoding = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PostDataType PostMode()
		{
			return this.postMode;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPostMode(PostDataType c)
		{
			this.postMode = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Referer()
		{
			return this.referer;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetReferer(string c)
		{
			this.referer = c;
		}
		/// <summary>
		/// Null after construction, unlike PostData and RequestBody, which start as empty strings,
		/// so readers must check for null before using the array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] PostBytes()
		{
			return this.postBytes;
		}
		/// <summary>
		/// Keeps the caller's array itself rather than a copy, so later edits to that array show up
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPostBytes(byte[] c)
		{
			this.postBytes = c;
		}
		/// <summary>
		/// Null by default rather than an empty collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CookieCollection Cookies()
		{
			return this.cookies;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCookies(CookieCollection c)
		{
			this.cookies = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Host()
		{
			return this.host;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetHost(string c)
		{
			this.host = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Authorization()
		{
			return this.authorization;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAuthorization(string c)
		{
			this.authorization = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Proxy()
		{
			return this.proxy;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProxy(string c)
		{
			this.proxy = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FollowRedirects()
		{
			return this.followRedirects;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFollowRedirects(bool c)
		{
			this.followRedirects = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool KeepAlive()
		{
			return this.keepAlive;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetKeepAlive(bool c)
		{
			this.keepAlive = c;
		}
		/// <summary>
		/// Defaults to 1024; nothing stops zero or negative sizes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int BufferSize()
		{
			return this.bufferSize;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBufferSize(int c)
		{
			this.bufferSize = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string PostData()
		{
			return this.postData;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPostData(string c)
		{
			this.postData = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string RequestBody()
		{
			return this.requestBody;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetRequestBody(string c)
		{
			this.requestBody = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Origin()
		{
			return this.origin;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOrigin(string c)
		{
			this.origin = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResultType ResultMode()
		{
			return this.resultMode;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetResultMode(ResultType c)
		{
			this.resultMode = c;
		}
		/// <summary>
		/// Returns the live collection made with the object, so headers can be added through it
		/// without SetHeaders, while SetHeaders swaps in a whole new collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WebHeaderCollection Headers()
		{
			return this.headers;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetHeaders(WebHeaderCollection c)
		{
			this.headers = c;
		}
		/// <summary>
		/// postMode and resultMode get no value at construction, so they hold their enum's zero
		/// value until set.
		/// </summary>
		private Encoding textEncoding;
		private PostDataType postMode;
		private byte[] postBytes;
		private CookieCollection cookies;
		private bool followRedirects;
		private bool keepAlive;
		private ResultType resultMode;
		/// <summary>
		/// Runs after every field initializer, so the values set here are the ones a new object
		/// starts with.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HttpRequestConfig()
		{
			this.SetKeepAlive(false);
			this.SetFollowRedirects(false);
			this.SetCookies(null);
			this.SetPostBytes(null);
			this.SetTextEncoding(null);
		}
		/// <summary>
		/// The text settings start as empty strings, so reads return empty, not null, until a
		/// setter stores null.
		/// </summary>
		private string url = string.Empty;
		/// <summary>
		/// GET unless changed; the method string is kept as given, with no case or value check.
		/// </summary>
		private string method = "GET";
		private int readWriteTimeout = 100000;
		private int timeout = 30000;
		private string accept = "text/html, application/xhtml+xml, */*";
		private string contentType = "text/html";
		private string userAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)";
		private string referer = string.Empty;
		private string host = string.Empty;
		private string authorization = string.Empty;
		private string proxy = string.Empty;
		private int bufferSize = 1024;
		private string postData = string.Empty;
		private string requestBody = string.Empty;
		private string origin = string.Empty;
		/// <summary>
		/// Each instance gets its own header collection, so two configurations share headers only
		/// if SetHeaders gives them the same one.
		/// </summary>
		private WebHeaderCollection headers = new WebHeaderCollection();
	}
}
