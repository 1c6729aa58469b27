/*
 * Renders a numbered pager bar inside a div and reports page changes back to the hosting page. At
 * render time RenderContents uses IsDoPostBack, SendPageNo and SelfURL to pick one of four link
 * styles, records the choice in PageType, and calls the matching builder. The builders call
 * PageSub, which fills shared fields with the page count, the shown record range and the
 * MinInt..MaxInt window of numbered links. Each builder then appends previous, leading, window,
 * trailing and next links to PageListStr. In the postback style a clicked link posts back its page
 * number, and RaisePostBackEvent stores that number in CurrentPageIndex before raising
 * ChangePageClick.
 */
using  System;
using  System.ComponentModel;
using  System.Web;
using  System.Web.UI;
using  System.Web.UI.HtmlControls;
using  System.Web.UI.WebControls;
namespace PageInfoControl
{
	/// <summary>
	/// ToolboxData is the markup the designer inserts when the control is dropped on a page; {0}
	/// becomes the registered tag prefix.
	/// </summary>
	[DefaultProperty("TotalRecord")]
	[ToolboxData("<{0}:myPageControl runat=server></{0}:myPageControl>")]
	public  class myPageControl : System.Web.UI.WebControls.WebControl,IPostBackEventHandler
	{
		/// <summary>
		/// Kept only in a field, not in ViewState, so a value set from code is not carried across
		/// postbacks by this control.
		/// </summary>
		bool _showPageInfo;
		string _BarBackGroundColor="#F1F1F1";
		string _BarLinkColor="Navy";
		string _BarCurrentColor="#EEEEEE";
		/// <summary>
		/// Mirror of the ViewState value; the TotalRecord getter rewrites it on every read.
		/// </summary>
		int _TotalRecord=0;
		/// <summary>
		/// Written only by PageSub, so it holds 0 or the previous value until a render has run.
		/// </summary>
		int _TotalPage=0;
		int _PageSize=10 ;
		int _CurrentPageIndex=1;
		int _ItemSize =10;
		string _currentCss="cur";
		string _disabledCss="disabled";
		/// <summary>
		/// Number of fixed page links shown at each end of the bar. PageSub may overwrite it when
		/// it does not fit inside ItemSize.
		/// </summary>
		int _HomeEndButton=2;
		bool _MoveButton=true;
		
		/// <summary>
		/// Per-render scratch state. PageType is 1 to 4 as chosen in RenderContents. The other
		/// fields are refilled by PageSub and the builders on each render.
		/// </summary>
		private int PageType=1;
		private int BeginRecord=0;
		private int EndRecord=0;
		private string PageInfo="";
		private string PageListStr="";
		private string PageIndexColor="";
		private int MinInt=0;
		private int MaxInt=0;
		private string css="";
		/// <summary>
		/// Passing HtmlTextWriterTag.Div makes the outer element a div. CssClass defaults to
		/// PageNavigator, and PageSub and GetPageItemStr reuse that class for every ordinary link.
		/// </summary>
		public myPageControl() : base(HtmlTextWriterTag.Div)
		{
			if (CssClass.Trim().Length==0)
			{
				CssClass="PageNavigator";
			}
		}
		/// <summary>
		/// A static key object lets handlers be stored in the control's shared Events list instead
		/// of in a delegate field on each instance.
		/// </summary>
		private  static readonly object PageEvent = new object();
		/// <summary>
		/// Raised from RaisePostBackEvent only, so handlers fire only in the postback style. By
		/// then CurrentPageIndex already holds the new page.
		/// </summary>
		public event EventHandler ChangePageClick
		{
			add 
			{
				Events.AddHandler(PageEvent, value);
			}
			remove
			{
				Events.RemoveHandler(PageEvent , value);
			}

		}
		#region 属性
		[DefaultValue("#F1F1F1"),Description("分页条背景色"),Bindable(true),Category("外观")]
		public  string  BarBackGroundColor
		{
			get
			{
				return _BarBackGroundColor;
			}
			set
			{
				_BarBackGroundColor   =value;
			}
		}
		[DefaultValue("Navy"),Description("分页条带链接数字颜色"),Bindable(true),Category("外观")]
		public  string   BarLinkColor
		{
			get
			{
				return _BarLinkColor;
			}
			set
			{
				_BarLinkColor   =value;
			}
		}
		[DefaultValue("cur"), Description("当前页样式"), Bindable(true), Category("外观")]
		public string  CurrentCss
		{
			get
			{
				return  _currentCss;
			}
			set
			{
				_currentCss=value;
			}
		}
		[DefaultValue("disabled"),Description("失效样式"),Bindable(true),Category("外观")]
		public string  disabledCss
		{
			get
			{
				return  _disabledCss;
			}
			set
			{
				_disabledCss=value;
			}
		}
		[DefaultValue("#EEEEEE"),Description("分页条当前页数字颜色"),Bindable(true),Category("外观")]
		public  string   BarCurrentColor
		{
			get
			{
				return _BarCurrentColor;
			}
			set
			{
				_BarCurrentColor   =value;
			}
		}

		[DefaultValue(2),Description("首页末页按钮个数"),Bindable(true),Category("外观")]
		public  int  HomeEndButton
		{
			get
			{
				return _HomeEndButton;
			}
			set
			{
				_HomeEndButton   =value;
			}
		}
		[DefaultValue(true),Description("是否显示上一页和下一页按钮"),Bindable(true),Category("外观")]
		public  bool  MoveButton
		{
			get
			{
				return _MoveButton;
			}
			set
			{
				_MoveButton =value;
			}
		}
		[DefaultValue(0),Description("总记录数"),Bindable(false),Category("分页参数")]
		public  int  TotalRecord
		{
			get
			{
				// When nothing has been stored in ViewState this getter returns 1. An explicitly
				// stored 0 makes the builders print the fixed zero summary.
				object  result  = this.ViewState["TotalRecord"];
				_TotalRecord = ( result == null)? 1 : (int)result;
				return _TotalRecord;
			}
			set
			{
				this.ViewState["TotalRecord"]   =value;
				_TotalRecord    =value;
			}
		}
		/// <summary>
		/// Stored only in the field. PageSub divides by this value, so a PageSize of 0 throws
		/// DivideByZeroException during render.
		/// </summary>
		[DefaultValue(0),Description("每页显示记录数"),Bindable(true),Category("分页参数")]
		public  int  PageSize
		{
			get
			{
				return  _PageSize; 
			}
			set
			{
				string tmp=Convert.ToString (value);
				char chrValue;
				for( int i=0;i<tmp.Length;i++)
				{
					chrValue = tmp[i];
					if(!Char.IsNumber(chrValue))
					{
						_PageSize=0;
						break;
					}
				}
				_PageSize   =value;
			}
		}
		/// <summary>
		/// Read-only and computed by PageSub as a ceiling division of TotalRecord by PageSize.
		/// </summary>
		[DefaultValue(0),Description("总页数"),Bindable(true),Category("分页参数")]
		public  int  TotalPage
		{
			get
			{
				return _TotalPage;
			}
		}
		/// <summary>
		/// Number of consecutive page links in the middle window, for example 10 links around the
		/// current page.
		/// </summary>
		[DefaultValue(10),Description("数字规格"),Bindable(true),Category("分页参数")]
		public  int  ItemSize
		{
			get
			{
				return  _ItemSize ; 
			}
			set
			{
				string tmp=Convert.ToString (value);
				char chrValue;
				for( int i=0;i<tmp.Length;i++)
				{
					chrValue = tmp[i];
					if(!Char.IsNumber(chrValue))
					{
						_ItemSize=10;
						break;
					}
				}
				_ItemSize=value;
			}
		}
		[DefaultValue(1),Description("当前页值"),Bindable(true),Category("分页参数")]
		public  int  CurrentPageIndex
		{
			get
			{
				// Kept in ViewState so the page chosen on one postback survives to the next
				// request. The getter also resyncs _CurrentPageIndex, which the next-link checks
				// read directly.
				object  result  = this.ViewState["CurrentPageIndex"];
				_CurrentPageIndex = ( result == null)? 1 : (int)result;
				return  _CurrentPageIndex ; 
			}
			set
			{
				this.ViewState["CurrentPageIndex"]   =value;
				_CurrentPageIndex    =value;
			}
		}
		[Description("记录信息是否显示"),Category("外观")]
		public bool PageInfoShow
		{
			get
			{
				return _showPageInfo;
			}
			set
			{
				_showPageInfo=value;
			}
		}

		/// <summary>
		/// Defaults to true when unset, so the postback style wins unless this is explicitly set to
		/// false.
		/// </summary>
		[Category("事件设置"),Description("是否不使用DoPostBack而使用自定义javascript事件")]
		public bool IsDoPostBack
		{
			get
			{
				object bl = this.ViewState["_IsDoPostBack"];
				if(bl == null)
				{
					return true;
				}
				else
				{
					return (bool)bl;
				}
			}
			set
			{
				this.ViewState["_IsDoPostBack"] = value;
			}
		}
		
		/// <summary>
		/// Only consulted when IsDoPostBack is false. It then selects the query-string style that
		/// reads and writes the PageNo parameter.
		/// </summary>
		[Category("事件设置"),Description("事件是否用页面参数传递，前提是必须使用非POSTBACK方式调用")]
		public bool SendPageNo
		{
			get
			{
				object bl = this.ViewState["_SendPageNo"];
				if(bl == null)
				{
					return false;
				}
				else
				{
					return (bool)bl;
				}
			}
			set
			{
				this.ViewState["_SendPageNo"]= value;
			}
		}
		/// <summary>
		/// Name of a client function. Links call it as name(this, pageNumber).
		/// </summary>
		[Category("事件设置"),Description("自定义javascript事件")]
		public string JavascriptFunction
		{
			get
			{
				object bl = this.ViewState["_JavascriptFunction"];
				if(bl == null)
				{
					return "";
				}
				else
				{
					return (string)bl;
				}
			}
			set
			{
				this.ViewState["_JavascriptFunction"] = value;
			}
		}
		/// <summary>
		/// When non-empty, pageNoFunc uses this as the base URL instead of the current request's
		/// path and query.
		/// </summary>
		[Category("事件设置"),Description("自定义URL参数传递，设置参考文档")]
		public string LinkURL
		{
			get
			{
				object bl = this.ViewState["_LinkURL"];
				if(bl == null)
				{
					return "";
				}
				else
				{
					return (string)bl;
				}
			}
			set
			{
				this.ViewState["_LinkURL"] = value;
			}
		}
		/// <summary>
		/// Pattern in which every {0} is replaced by a page number. A non-empty value selects the
		/// third style when IsDoPostBack and SendPageNo are both false.
		/// </summary>
		[Category("事件设置"),Description("自定义链接地址，例如：/r7p{0}.shtml，{0}为分页索引。")]
		public string SelfURL
		{
			get
			{
				object bl = this.ViewState["_SelfURL"];
				if(bl == null)
				{
					return "";
				}
				else
				{
					return (string)bl;
				}
			}
			set
			{
				this.ViewState["_SelfURL"]= value;
			}
		}

		#endregion
		
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// nowrap keeps all page links on one line. These styles are queued before the base
			// call adds the control's own attributes.
			writer.AddStyleAttribute("White-space","nowrap");
			writer.AddStyleAttribute("Padding-Top","2px");
			writer.AddStyleAttribute("Padding-Bottom","2px");
			writer.AddStyleAttribute("Width",this.Width.ToString());
			writer.AddStyleAttribute("Height",this.Height.ToString());
			base.AddAttributesToRender(writer);
		}

		protected virtual void OnPageChangeClick(EventArgs  e)
		{
            // Handlers are looked up from Events by the static key. The delegate is null when
            // nothing has subscribed.
            EventHandler onPageChangeClickHandler = (EventHandler)Events[PageEvent];
			if(onPageChangeClickHandler != null)
			{
				onPageChangeClickHandler(this,e);
			}
		}
		public  void RaisePostBackEvent(string eventArgument)
		{
			// The argument is the page number that GetPostBackEventReference embedded in the
			// clicked link. int.Parse throws FormatException if it is not an integer.
			int p = int.Parse(eventArgument);
			this.CurrentPageIndex = p;
			this.OnPageChangeClick(new EventArgs());
		}
		private bool IsNumeric(string str)
		{
			for (int n=0; n<str.Length; n++)
			{
				if (str[n]<'0' || str[n]>'9')  return false;
			}
			return true;
		}
		/// <summary>
		/// Computes the shared numbers every builder reads. Example with TotalRecord 95, PageSize
		/// 10, CurrentPageIndex 3 and ItemSize 10: TotalPage is 10, the record range is 21 to 30,
		/// and the window is 1 to 10.
		/// </summary>
		private void PageSub()
		{
			if (HomeEndButton<0 ) HomeEndButton=0;
			// Fixed end links plus an ellipsis must leave room in the window. With ItemSize 5 and
			// HomeEndButton 2, (2+1)*2 = 6 >= 5, so HomeEndButton drops to 1.
			if((HomeEndButton+1)*2>=ItemSize)
			{
				if (ItemSize>7)
					HomeEndButton=2;
				else if (ItemSize>4)
					HomeEndButton=1;
				else
					HomeEndButton=0;
			}
			// Ceiling division. For 95 records of 10, 95/10*10 = 90 is not 95, so TotalPage is 10.
			// For 90 records it stays 9.
			this._TotalPage  =TotalRecord/PageSize*PageSize==TotalRecord ? TotalRecord/PageSize : TotalRecord/PageSize+1;
			// For page 3 of size 10 the range starts at record 21. EndRecord is clamped below so
			// the last page never reports past TotalRecord.
			BeginRecord=(CurrentPageIndex-1)*PageSize+1;
			EndRecord=CurrentPageIndex*PageSize;
			EndRecord=(EndRecord>TotalRecord)?TotalRecord:EndRecord;
			PageInfo="";
			PageListStr="";
			css=this.CssClass;
			PageIndexColor=this.ForeColor.ToString();

			/*********加上页数索引********/
			MinInt=CurrentPageIndex-ItemSize/2;
			// The window starts ItemSize/2 pages before the current page. With page 15 and
			// ItemSize 10 it spans 10 to 19.
			MaxInt=MinInt+ItemSize-1;
			// Near either end the window slides so that no ellipsis would hide only one or two
			// pages. With TotalPage 30 and HomeEndButton 2: page 3 gives MinInt -2 < 4, so the
			// window is 1 to 10; page 28 gives MaxInt 32 > 27, so the window is 21 to 30, with
			// MinInt floored at 1.
			if (MinInt<(HomeEndButton+2))
			{
				MinInt=1;
				MaxInt=MinInt+ItemSize-1;
				if(MaxInt>TotalPage)
					MaxInt=TotalPage;
			}
			else if(MaxInt>(TotalPage-(HomeEndButton+1)))
			{
				MaxInt=TotalPage;
				MinInt=TotalPage-ItemSize+1;
				if (MinInt<1) MinInt=1;
			}
		

		}
		/// <summary>
		/// 非刷新回发类型
		/// </summary>
		/// <param name="output"></param>
		private void doPostBackFunc(HtmlTextWriter output)
		{
			// PageSub must run first because the links below read MinInt, MaxInt and _TotalPage,
			// and GetPageItemStr relies on PageType already being 1.
			PageSub();
			int i;
			if(_showPageInfo)
			{
				PageInfo="[共<font color=#CC0000>"+_TotalPage.ToString()
					+"</font>页/当前第<font color=#CC0000>"+CurrentPageIndex.ToString()+"</font>页   "
					+"共<font color=#CC0000>"+TotalRecord.ToString()+"</font>条记录,当前记录数<font color=#CC0000>"
					+BeginRecord.ToString()+"</font>到<font color=#CC0000>"+EndRecord.ToString()+"</font>]";
			}
			// A stored TotalRecord of 0 yields TotalPage 0. In that case only a fixed zero summary
			// is written, and the PageInfo text built above is not output.
			if(TotalRecord==0 || TotalPage==0)
			{
				PageListStr="<font color="+PageIndexColor+">0</font>";
				PageListStr+=" [共<font color=#CC0000>0</font>页/当前第<font color=#CC0000>0</font>页   共<font color=#CC0000>0</font>条记录,当前记录数<font color=#CC0000>0</font>到<font color=#CC0000>0</font>]";
				output.Write(PageListStr);
			}		
			else
			{
				if(_MoveButton)
				{
					if(CurrentPageIndex >1)
					{
						// GetPostBackEventReference returns client script that posts back to this
						// control with the previous page number as the event argument.
						PageListStr=PageListStr + "<a class=" + css +" title='点击转到上一页' id=\"" + this.UniqueID +"\" href=\"javascript:"
							+this.Page.ClientScript.GetPostBackEventReference(this,(CurrentPageIndex-1).ToString())
							+"\">&laquo;上一页</a>";
					}
					else
					{
						PageListStr=PageListStr + "<span class=\"" + _disabledCss + "\" id=\"" + this.UniqueID +"\">&laquo;上一页</span>";
					}
				}
				// The leading links 1..HomeEndButton and an ellipsis appear only when the window
				// starts past them. With MinInt 10 and HomeEndButton 2 the output is 1, 2, then an
				// ellipsis.
				if(MinInt>(HomeEndButton+1) && HomeEndButton>0)
				{
					for(i=0;i<HomeEndButton;i++)
					{
						PageListStr+=GetPageItemStr(i+1);
					}
					PageListStr=PageListStr + "<span class=" + css +">&hellip;</span>";
				}
				for(i=MinInt;i<=MaxInt;i++)
				{
					PageListStr+=this.GetPageItemStr(i);
				}
				// The trailing block mirrors the leading one. With MaxInt 19, TotalPage 30 and
				// HomeEndButton 2, the loop counts down to emit an ellipsis, then 29 and 30.
				if(MaxInt<(TotalPage-HomeEndButton) && HomeEndButton>0)
				{
					PageListStr=PageListStr + "<span class=" + css +">&hellip;</span>";
					for(i=HomeEndButton;i>0;i--)
					{
						PageListStr+=this.GetPageItemStr(TotalPage-i+1);
					} 
				}
				if(_MoveButton)
				{

					// _CurrentPageIndex and _TotalPage are current here because PageSub read
					// CurrentPageIndex and computed the page count.
					if(_CurrentPageIndex<_TotalPage)
					{
						PageListStr=PageListStr + "<a class=\"" + css +"\" title='点击转到下一页' id=\"" + this.UniqueID +"\" href=\"javascript:"+this.Page.ClientScript.GetPostBackEventReference(this,(_CurrentPageIndex+1).ToString())
							+"\">下一页&raquo;</a>";
					}
					else
					{
						PageListStr=PageListStr + "<span class=\"" + _disabledCss + "\" id=\"" + this.UniqueID +"\">下一页&raquo;</span>";
					}
				}
				output.Write(PageInfo+PageListStr);
			}
		}
		/// <summary>
		/// 常规类型
		/// </summary>
		/// <param name="output"></param>
		private void pageNoFunc(HtmlTextWriter output)
		{
			// Takes the page from the PageNo request value. A missing or non-integer value falls
			// back to page 1 before PageSub runs.
			try
			{
				if(System.Web.HttpContext.Current.Request["PageNo"] != null)
				{
					CurrentPageIndex=int.Parse(System.Web.HttpContext.Current.Request["PageNo"]);
				}
				else
				{
					CurrentPageIndex=1;
				}				
			}
			catch
			{
				CurrentPageIndex=1;
			}

			PageSub();
			string pageNoPar="PageNo";
			string myPageURL="";
			int i;
			if(_showPageInfo)
			{
				PageInfo="[共<font color=#CC0000>"+_TotalPage.ToString()
					+"</font>页/当前第<font color=#CC0000>"+CurrentPageIndex.ToString()+"</font>页   "
					+"共<font color=#CC0000>"+TotalRecord.ToString()+"</font>条记录,当前记录数<font color=#CC0000>"
					+BeginRecord.ToString()+"</font>到<font color=#CC0000>"+EndRecord.ToString()+"</font>]";
			}
			if(TotalRecord==0 || TotalPage==0)
			{
				PageListStr="<font color="+PageIndexColor+">0</font>";
				PageListStr+=" [共<font color=#CC0000>0</font>页/当前第<font color=#CC0000>0</font>页   共<font color=#CC0000>0</font>条记录,当前记录数<font color=#CC0000>0</font>到<font color=#CC0000>0</font>]";
				output.Write(PageListStr);
			}		
			else
			{
				/*********准备数据LinkURL*****************/
				try
				{
					// Reading the request URL is wrapped in try/catch so that a failure leaves
					// myPageURL empty and the fallbacks below apply.
					myPageURL=System.Web.HttpContext.Current.Request.Url.PathAndQuery;
				}
				catch
				{
				}
				
				if(LinkURL.Length > 0) myPageURL=LinkURL;
				if(myPageURL.Length==0 )  myPageURL="/default.aspx";
				// Ensures PageNo is present. /list.aspx becomes /list.aspx?PageNo=3, and
				// /list.aspx?type=2 becomes /list.aspx?type=2&PageNo=3.
				if(myPageURL.IndexOf("?")<0)
				{
					myPageURL=myPageURL+"?"+pageNoPar+"="+CurrentPageIndex;
				}
				// This is a case-insensitive substring test over the whole URL, so any existing
				// occurrence of pageno skips the append.
				if(myPageURL.ToLower().IndexOf(pageNoPar.ToLower())<0)
				{
					myPageURL=myPageURL+"&"+pageNoPar+"="+CurrentPageIndex;
				}
				// Every link below is produced by passing this URL and the target page number
				// through pars.replaceParameter, and each href is attribute-encoded.
				ParameterStru pars=new ParameterStru(myPageURL,pageNoPar);
				myPageURL=pars.replaceParameter(myPageURL,pageNoPar,CurrentPageIndex.ToString());
				/*************准备数据完成**************/
				/*********上一页链接************/

				if(_MoveButton)
				{
					if(CurrentPageIndex >1)
					{
						PageListStr=PageListStr + "<a class=" + css +" title='点击转到上一页'  href=\""+HttpUtility.HtmlAttributeEncode(pars.replaceParameter(myPageURL,pageNoPar,System.Convert.ToString(CurrentPageIndex-1)))+"\">&laquo;上一页</a>";
					}
					else
						PageListStr=PageListStr + "<span class=\"" + _disabledCss + "\">&laquo;上一页</span>";
				}
				// Number links are built inline in this style because GetPageItemStr has no branch
				// for PageType 2 and would return an empty string.
				if(MinInt>(HomeEndButton+1) && HomeEndButton>0)
				{
					for(i=1;i<=HomeEndButton;i++)
					{
						if(CurrentPageIndex==i)
						{
							// The current page is rendered as an anchor with no href, so it shows
							// the number without navigating.
							PageListStr=PageListStr + "<a class=\"" + _currentCss +"\" title='当前为第『"+ i+"』页'  >"+i.ToString()+"</a>";
						}
						else
						{
							PageListStr=PageListStr + "<a class=\"" + css +"\" title='点击转到第『"+ i+"』页'  href=\""+HttpUtility.HtmlAttributeEncode(pars.replaceParameter(myPageURL,pageNoPar,i.ToString()))+"\">"+i.ToString()+"</a>";
						}
					}
					PageListStr=PageListStr + "<span class=" + css +">&hellip;</span>";
				}
				// Window links follow the same pattern: the current page gets _currentCss and no
				// href, and every other page gets a PageNo link.
				for(i=MinInt;i<=MaxInt;i++)
				{
					if(CurrentPageIndex==i)
					{
						PageListStr=PageListStr + "<a class=\"" + _currentCss +"\" title='当前为第『"+ i+"』页'  >"+i.ToString() +"</a>";
					}
					else
					{
						PageListStr=PageListStr + "<a class=\"" + css +"\" title='点击转到第『"+ i+"』页'  href=\""+HttpUtility.HtmlAttributeEncode(pars.replaceParameter(myPageURL,pageNoPar,i.ToString()))+"\">"+i.ToString() +"</a>";
					}
				}
				if(MaxInt<(TotalPage-HomeEndButton) && HomeEndButton>0)
				{
					PageListStr=PageListStr + "<span class=" + css +">&hellip;</span>";
					for(i=HomeEndButton;i>0;i--)
					{
						// Counting i down from HomeEndButton emits the last pages in ascending
						// order, for example 29 then 30 when TotalPage is 30.
						int y=TotalPage-i+1;
						if(CurrentPageIndex==y)
						{
							PageListStr=PageListStr + "<a class=\"" + _currentCss +"\" title='当前为第『"+ y+"』页'  >"+y.ToString()+"</a>";
						}
						else
						{
							PageListStr=PageListStr + "<a class=\"" + css +"\" title='点击转到第『"+ y+"』页'  href=\""+HttpUtility.HtmlAttributeEncode(pars.replaceParameter(myPageURL,pageNoPar,y.ToString()))+"\">"+y.ToString()+"</a>";
						}
					}
				}
				if(MoveButton)
				{
					if(_CurrentPageIndex<_TotalPage)
					{
						PageListStr=PageListStr + "<a class=\"" + css +"\" title='点击转到下一页'  href=\""+HttpUtility.HtmlAttributeEncode(pars.replaceParameter(myPageURL,pageNoPar,System.Convert.ToString(CurrentPageIndex+1)))+"\">下一页&raquo;</a>";
					}
					else
						PageListStr=PageListStr + "<span class=\"" + _disabledCss + "\">下一页&raquo;</span>";
				}
				output.Write(PageInfo+PageListStr);
			}
			
		}
		/// <summary>
		/// 自定义
		/// </summary>
		/// <param name="output"></param>
		private void selfStringFunc(HtmlTextWriter output)
		{
			// Writes nothing when no SelfURL pattern is set.
			if(SelfURL.Length==0)
				return ;

			string URL=this.SelfURL;
			PageSub();
			int i;
			if(_showPageInfo)
			{
				PageInfo="[共<font color=#CC0000>"+_TotalPage.ToString()
					+"</font>页/当前第<font color=#CC0000>"+CurrentPageIndex.ToString()+"</font>页   "
					+"共<font color=#CC0000>"+TotalRecord.ToString()+"</font>条记录,当前记录数<font color=#CC0000>"
					+BeginRecord.ToString()+"</font>到<font color=#CC0000>"+EndRecord.ToString()+"</font>]";
			}
			if(TotalRecord==0 || TotalPage==0)
			{
				PageListStr="<font color="+PageIndexColor+">0</font>";
				PageListStr+=" [共<font color=#CC0000>0</font>页/当前第<font color=#CC0000>0</font>页   共<font color=#CC0000>0</font>条记录,当前记录数<font color=#CC0000>0</font>到<font color=#CC0000>0</font>]";
				output.Write(PageListStr);
			}		
			else
			{
				if(_MoveButton)
				{

					if(CurrentPageIndex >1)
					{

						// string.Replace swaps every {0} literally. With /list{0}.html and current
						// page 5 the previous link is /list4.html.
						PageListStr=PageListStr + "<a class=" + css +" title='点击转到上一页'  href=\""+URL.Replace("{0}",System.Convert.ToString(CurrentPageIndex-1))
							+"\">&laquo;上一页</a>";
					}
					else
						PageListStr=PageListStr + "<span class=\"" + _disabledCss + "\">&laquo;上一页</span>";
				}
				// The number links come from GetPageItemStr, which applies the same SelfURL
				// substitution because PageType is 3.
				if(MinInt>(HomeEndButton+1) && HomeEndButton>0)
				{
					for(i=0;i<HomeEndButton;i++)
					{
						PageListStr+=GetPageItemStr(i+1);
					}
					PageListStr=PageListStr + "<span class=" + css +">&hellip;</span>";
				}
				for(i=MinInt;i<=MaxInt;i++)
				{
					PageListStr+=GetPageItemStr(i);
				}
				if(MaxInt<(TotalPage-HomeEndButton) && HomeEndButton>0)
				{
					PageListStr=PageListStr + "<span class=" + css +">&hellip;</span>";
					for(i=HomeEndButton;i>0;i--)
					{
						PageListStr+=GetPageItemStr(TotalPage-i+1);
					} 
				}

				if(MoveButton)
				{

					if(_CurrentPageIndex<_TotalPage)
					{
						PageListStr=PageListStr + "<a class=\"" + css +"\" title='点击转到下一页'  href=\""+URL.Replace("{0}",System.Convert.ToString(CurrentPageIndex+1))+"\">下一页&raquo;</a>";
					}
					else
						PageListStr=PageListStr + "<span class=\"" + _disabledCss + "\">下一页&raquo;</span>";
				}
				output.Write(PageInfo+PageListStr);
			}
			
		}
		/// <summary>
		/// 自定义javascript事件
		/// </summary>
		/// <param name="output"></param>
		private void javascriptFunc(HtmlTextWriter output)
		{
			// Links call JavascriptFunction instead of navigating. With the name goPage, page 5
			// gets href javascript:goPage(this, 5);.
			PageSub();
			int i;
			if(_showPageInfo)
			{
				PageInfo="[共<font color=#CC0000>"+_TotalPage.ToString()
					+"</font>页/当前第<font color=#CC0000>"+CurrentPageIndex.ToString()+"</font>页   "
					+"共<font color=#CC0000>"+TotalRecord.ToString()+"</font>条记录,当前记录数<font color=#CC0000>"
					+BeginRecord.ToString()+"</font>到<font color=#CC0000>"+EndRecord.ToString()+"</font>]";
			}
			if(TotalRecord==0 || TotalPage==0)
			{
				PageListStr="<font color="+PageIndexColor+">0</font>";
				PageListStr+=" [共<font color=#CC0000>0</font>页/当前第<font color=#CC0000>0</font>页   共<font color=#CC0000>0</font>条记录,当前记录数<font color=#CC0000>0</font>到<font color=#CC0000>0</font>]";
				output.Write(PageListStr);
			}		
			else
			{
				if(_MoveButton)
				{

					if(CurrentPageIndex >1)
					{
						PageListStr=PageListStr + "<a class=" + css +" title='点击转到上一页' id=\"" + this.UniqueID +"\" href=\"javascript:"
							+this.JavascriptFunction
							+"(this,"+(CurrentPageIndex-1).ToString()+");\">&laquo;上一页</a>";
					}
					else
					{
						PageListStr=PageListStr + "<span class=\"" + _disabledCss + "\">&laquo;上一页</span>";
					}
				}
				if(MinInt>(HomeEndButton+1) && HomeEndButton>0)
				{
					for(i=0;i<HomeEndButton;i++)
					{
						PageListStr+=GetPageItemStr(i+1);
					}
					PageListStr=PageListStr + "<span class=" + css +">&hellip;</span>";
				}
				for(i=MinInt;i<=MaxInt;i++)
				{
					PageListStr+=GetPageItemStr(i);
				}
				if(MaxInt<(TotalPage-HomeEndButton) && HomeEndButton>0)
				{
					PageListStr=PageListStr + "<span class=" + css +">&hellip;</span>";
					for(i=HomeEndButton;i>0;i--)
					{
						PageListStr+=GetPageItemStr(TotalPage-i+1);
					} 
				}

				if(MoveButton)
				{
					if(_CurrentPageIndex<_TotalPage)
					{
						// The next link is shown only while _CurrentPageIndex, refreshed by
						// PageSub, is below _TotalPage.
						PageListStr=PageListStr + "<a class=\"" + css +"\" title='点击转到下一页' id=\"" + this.UniqueID + "\" href=\"javascript:"+this.JavascriptFunction+
							"(this, "+(CurrentPageIndex+1).ToString()+");\">下一页&raquo;</a>";
					}
					else
						PageListStr=PageListStr + "<span class=\"" + _disabledCss + "\">下一页&raquo;</span>";
				}
				output.Write(PageInfo+PageListStr);
			}
		}

		protected override void RenderContents(HtmlTextWriter output)
		{
			// Order decides the style: postback first, then the PageNo query string, then the
			// SelfURL pattern, and otherwise the client-function style.
			if(this.IsDoPostBack)
			{
				// PageType must be set before the builder runs because GetPageItemStr branches on
				// it for every number link.
				this.PageType=1;
				doPostBackFunc(output);
			}
			else
			{
				if(SendPageNo)
				{
					this.PageType=2;
					pageNoFunc(output);
				}else
				{
					if(this.SelfURL.Length>0)
					{
						this.PageType=3;
						selfStringFunc(output);
					}
					else
					{
						this.PageType=4;
						this.javascriptFunc(output);
					}
				}
			}
			// Any child controls are rendered after the pager markup inside the same div.
			base.RenderContents (output);
		}
		
		/// <summary>
		/// Builds one number link for page i in the style given by PageType. The current page
		/// always gets _currentCss and a javascript:void(0) href so clicking it does nothing.
		/// </summary>
		private string GetPageItemStr(int i)
		{
			string result="";
			string cs=this.CssClass;
			string css;
			if(this.PageType==1)
			{					
				if(CurrentPageIndex==i)
				{
					result="<a class=\"" + _currentCss +"\" title='当前为第『"+ i+"』页'  id=\"" + this.UniqueID + "\" href=\"javascript:void(0);\">"+i.ToString()+"</a>";
				}
				else
				{
					// Other pages post back with i as the argument, which RaisePostBackEvent
					// parses into CurrentPageIndex.
					result="<a class=\"" + cs +"\" title='点击转到第『"+ i+"』页' id=\"" + this.UniqueID + "\" href=\"javascript:"+this.Page.ClientScript.GetPostBackEventReference(this,i.ToString())+"\">"+i.ToString()+"</a>";
				}
			}
			else if(this.PageType==3)
			{
				// This local css shadows the field and holds the SelfURL pattern, whose {0} is
				// replaced by the page number.
				css=this.SelfURL;
				if(CurrentPageIndex==i)
				{
					result=result + "<a class=\"" + _currentCss +"\" title='当前为第『"+ i+"』页' href=\"javascript:void(0);\">"+i.ToString()+"</a>";
				}
				else
				{
					result=result + "<a class=\"" + cs +"\" title='点击转到第『"+ i+"』页'  href=\""+css.Replace("{0}",i.ToString())+"\">"+i.ToString()+"</a>";
				}

				
			}
			else if(this.PageType==4)
			{
				if(CurrentPageIndex==i)
				{
					result=result + "<a class=\"" + _currentCss +"\" title='当前为第『"+ i+"』页'  id=\"" + this.UniqueID + "\" href=\"javascript:void(0);\">"+i.ToString()+"</a>";
				}
				else
				{
					// In the client-function style a non-current link uses the page number as its
					// id and passes that number to JavascriptFunction.
					result=result + "<a class=\"" + cs +"\" title='点击转到第『"+ i+"』页' id=\"" + i.ToString() + "\" href=\"javascript:"+this.JavascriptFunction+"(this, "+i.ToString()+");\">"+i.ToString()+"</a>";
				}
			}
			return result;
		}
		private string getFunction(string s)
		{
			return this.Page.ClientScript.GetPostBackEventReference(this,s);
		}
	}
}
