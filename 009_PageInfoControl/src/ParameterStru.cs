using System;
using System.Web;
using System.Resources;

namespace PageInfoControl
{
	public class ParameterStru
	{
		public string URL ;
		public string ParameterName = "" ;
		public string ParameterValue = "";
		public string ParameterUrlString = "";
		public ParameterStru()
		{
			// The stored address is lowercased, so the parameter value found and the address
			// returned are lowercase too.
			URL = HttpContext.Current.Request.Url.PathAndQuery.ToLower();
			setParameter();
		}
		public ParameterStru(string _pName)
		{
			URL = HttpContext.Current.Request.Url.PathAndQuery.ToLower();
			ParameterName = _pName;
			setParameter();
		}
		public ParameterStru(string _url, string _pName)
		{
			URL		 = _url.ToLower();
			ParameterName= _pName;
			setParameter();
		}

		private void setParameter()
		{
			//현재 Parameter 위치 찾기
			// The name is matched with its "?" or "&", so "xpage=" is not taken for "page=".
			int iStart = URL.ToLower().IndexOf("?" + ParameterName.ToLower() + "=");
			if(iStart < 0) iStart = URL.ToLower().IndexOf("&" + ParameterName.ToLower() + "=");
            //Parameter가 있는 경우
			if(iStart > 0)
			{
				//Parameter 끝 위치 찾기
				int iEnd = URL.IndexOf("&", iStart + 1);
				// The last parameter has no trailing "&" and runs to the end of the address.
				if(iEnd < 0) iEnd = URL.Length;
				//Parameter 필드 값 가져오기 위해 필드 시작 위치 찾기
				int iDe  = URL.IndexOf("=", iStart);
				if(iEnd > 0)
				{
					// For "/list.aspx?page=3&x=1" and "page", iStart is 10, iDe is 15 and iEnd is
					// 17, so the value is "3" and ParameterUrlString is "?page=3".
					ParameterValue = URL.Substring(iDe+1, iEnd-iDe-1);
					ParameterUrlString = URL.Substring(iStart, iEnd-iStart);
				}
			}
		}

		//현재 Parameter 값을 새로운 값으로 변경 반환
		public string replaceParameter(string _pName, string _NewValue)
		{
			string sNewParameter = _pName.ToLower() + "=" + _NewValue;
			// An address without the parameter gets it at the end. Otherwise the match keeps its
			// "?" or "&", so only that parameter is replaced.
			if(ParameterUrlString.Length == 0) return URL + (URL.IndexOf("?") < 0 ? "?" : "&") + sNewParameter.ToLower();
			return URL.Replace(ParameterUrlString.ToLower(), ParameterUrlString.Substring(0, 1) + sNewParameter.ToLower()) ;
		}
		public string replaceParameter(string _url, string _pName, string _NewValue)
		{
			string sNewParameter = _pName.ToLower() + "=" + _NewValue;
			// This overload keeps the address in its given case, while the search itself ignores
			// case.
			URL					 = _url;
			ParameterName  = _pName;
			ParameterValue = _NewValue;
			setParameter();
			if(ParameterUrlString.Length == 0) return URL + (URL.IndexOf("?") < 0 ? "?" : "&") + sNewParameter.ToLower();
			return URL.Replace(ParameterUrlString, ParameterUrlString.Substring(0, 1) + sNewParameter.ToLower());
		}
	}
}
