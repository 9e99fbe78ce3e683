/*
 * Renders a date, time or date-and-time picker as raw HTML and reads the picked value back on
 * postback. All settings live in ViewState, so they survive round trips. Value is the single
 * string that Render splits into year, month, day, hour and minute fields, and that LoadPostData
 * replaces from the posted form. Render picks its markup from the flags in CalendarMode: Date or
 * All draws text boxes, a hidden field and a calendar button backed by an external script, while
 * Time alone draws hour and minute selects. Every stylesheet, script and image path is built from
 * CalendarResource.
 */
using System;
using System.Security.Principal;
using System.Web.UI.Design; 
using System.Web.UI;
using System.Web.UI.HtmlControls; 
using System.Web.UI.WebControls; 
using System.ComponentModel;
using System.Collections.Specialized; 
using System.ComponentModel.Design; 
using System.Text;
using System.Web;

namespace AspWebControl
{
	/// <summary>
	/// The Designer attribute links this control to CalendarDesigner, which supplies its
	/// design-surface preview.
	/// </summary>
	[
	ToolboxData("<{0}:Calendar runat=server></{0}:Calendar>"),
	DefaultProperty("Text"),
	Designer(typeof(CalendarDesigner))
	]
	public class Calendar : WebControl,IPostBackDataHandler
	{
		/// <summary>
		/// Backs Text only; neither Render nor LoadPostData reads it.
		/// </summary>
		private string text;
		/// <summary>
		/// Static, so it is shared by every instance on every page; Render uses it only when both
		/// the Date and Time flags are set.
		/// </summary>
		public static string _DATETIMEPICKER_WIDTH="156";
		[
		
		
		
		 
		Category("Appearance"),
		DefaultValue(""),
		Bindable(true)
		
		]
		public string Text {
			get 
				{return text;} 
			set
				{text = value;}
		} 

		/// <summary>
		/// Left empty; since LoadPostData always returns false, the page never queues this call.
		/// </summary>
		public virtual void RaisePostDataChangedEvent()
		{}

		/// <summary>
		/// The page calls this because a posted field carries this control's UniqueID. It returns
		/// false, so no change event is raised even when the value differs.
		/// </summary>
		public virtual bool LoadPostData(string postDataKey, 
			NameValueCollection values)
		{
			// The hidden input and the hour select are both named after UniqueID; only Time mode
			// renders the minute select (values such as ":05"), which follows the hour.
			string s=values[UniqueID];
			if(CalendarMode==DatePickerMode.Time) s+=values[UniqueID+"_Minute"];
			// For example, in Time mode an hour of "14" and a minute of ":05" give Value "14:05".
			this.Value=s;
			return false;	
		}

		
		protected override void CreateChildControls()
		{
			// The registration is keyed, so several calendars on one page emit the stylesheet link
			// only once.
			Page.RegisterClientScriptBlock("CalendarCss","<link rel=\"stylesheet\" type=\"text/css\" href=\"" + CalendarResource + "Calendar.css\">");

		}
		protected override void Render(HtmlTextWriter output)
		{
			StringBuilder sb=new StringBuilder();
			DatePickerMode mode=this.CalendarMode;
			
			string year="";
			string month="";
			string day="";
			string hour="";
			string min="";
			
			

			// If Value does not parse, every part is blanked and the inputs render empty. For a
			// Time value such as "14:05", Parse gives hour "14" and min "5", with no leading zero.
			if( this.Value != "" )
			{
				try
				{
					DateTime d = DateTime.Parse( this.Value );
					year = d.Year.ToString();
					month = d.Month.ToString();
					day = d.Day.ToString();
					hour = d.Hour.ToString();
					min = d.Minute.ToString();
				}
				catch
				{
					year="";
					month="";
					day="";
					hour="";
					min="";
				}
			}
			
			
			// All is 3, so it passes this test and the Time test below, giving date and time boxes
			// together; Time alone falls through to the select branch.
			if( ( mode & DatePickerMode.Date ) == DatePickerMode.Date )
			{
				string destID = this.UniqueID + "DateTimePicker";
			
				// Keyed once per page. It sets the path globals before Calendar.js loads and adds
				// the shared iFrmCalendar frame.
				base.Page.RegisterStartupScript("DatePickerScript","<script language=\"javascript\">var _DatePickerCssPath='"+CalendarResource+"Calendar.css';\nvar _DatePickerImagePath='"+CalendarResource+"';</script>\n<script language=\"javascript\" src=\""+CalendarResource+"Calendar.js\"></script><IFRAME id=iFrmCalendar name=iFrmCalendar style='display:none'></IFRAME>");
			
 


				sb.Append("<span class=DPFrame id=\"" + destID + "\" style=\"");
			
				if( ( mode & DatePickerMode.Time ) == DatePickerMode.Time )
					sb.Append("width:" + _DATETIMEPICKER_WIDTH + ";");

				// Display false only hides the span with a style; the fields are still rendered
				// and still posted.
				sb.Append((this.Display?"":" display:none")+";" + "\">\n");

				// Year
				sb.Append("<input" + ( this.ReadOnly ? " disabled" : "" ) + " id=\"" + this.UniqueID + "_year\" name=\"" + this.UniqueID + "_year\" class=DPYear type=text value=\"" + year + "\" size=4 maxlength=4 onfocus=\"return dp_focus('year');\"  onkeypress=\"return KeyFilter('number');\" onkeydown=\"return dp_keyDown('year');\" onchange=\"dp_change();\" onblur=\"dp_blur();\">\n" );

				// - sep
				sb.Append("<span class='DPSpan'>-</span>");
			
				sb.Append("<input" + ( this.ReadOnly?" disabled":"" ) + " id=\"" + this.UniqueID + "_month\" name=\"" + this.UniqueID + "_month\" class=DPMonth type=text value=\"" + month + "\" size=2 maxlength=2 onfocus=\"return dp_focus('month');\"  onkeypress=\"return KeyFilter('number');\" onkeydown=\"return dp_keyDown('month');\" onchange=\"dp_change();\" onblur=\"dp_blur();\">\n" );
			
				// - sep
				sb.Append("<span class='DPSpan'>-</span>");
			
				sb.Append("<input" + ( this.ReadOnly?" disabled":"" ) + " id=\"" + this.UniqueID + "_day\" name=\"" + this.UniqueID + "_day\" class=DPDay type=text value=\"" + day + "\" size=2 maxlength=2 onfocus=\"return dp_focus('day');\"  onkeypress=\"return KeyFilter('number');\" onkeydown=\"return dp_keyDown('day');\" onchange=\"dp_change();\" onblur=\"dp_blur();\">\n" );
			
				if( ( mode & DatePickerMode.Time ) == DatePickerMode.Time )
				{
					// space
					sb.Append("<span class='DPSpan'> </span>");

					// Hour controls
					sb.Append("<input" + ( this.ReadOnly?" disabled":"" ) + " id=\"" + this.UniqueID + "_hour\" name=\"" + this.UniqueID + "_hour\" class=DPMonth type=text value=\"" + hour + "\" size=2 maxlength=2 onfocus=\"return dp_focus('hour');\"  onkeypress=\"return KeyFilter('number');\" onkeydown=\"return dp_keyDown('hour');\" onchange=\"dp_change();\" onblur=\"dp_blur();\">\n" );
			
					// - sep
					sb.Append("<span class='DPSpan'>:</span>");
			
					sb.Append("<input" + ( this.ReadOnly?" disabled":"" ) + " id=\"" + this.UniqueID + "_minute\" name=\"" + this.UniqueID + "_minute\" class=DPMonth type=text value=\"" + min + "\" size=2 maxlength=2 onfocus=\"return dp_focus('minute');\"  onkeypress=\"return KeyFilter('number');\" onkeydown=\"return dp_keyDown('minute');\" onchange=\"dp_change();\" onblur=\"dp_blur();\">\n" );

			
				}
		
				
				// Sep for dropdown
				sb.Append("<span class=DPSep></span>\n");
				
				// The image passes ClientID, not UniqueID, to the GetCalendar script.
				sb.Append("<img"+(this.ReadOnly?" disabled":"")+" class=\"DPimg\" src=\""+CalendarResource+"Calendar.gif\" onclick=\"GetCalendar(this,'"+this.ClientID+"'); return false;\" title=\"点击选择日期\">\n");
				
				// In Date and All modes this hidden field is the only one LoadPostData reads,
				// because its Time check is an equality test that All does not pass. Value is
				// encoded because it is free text.
				sb.Append("<input type=hidden value=\""+HttpUtility.HtmlAttributeEncode(this.Value)+"\" id=\""+this.UniqueID+"\" name=\""+this.UniqueID+"\">\n");

				
				sb.Append("</span>\n");
			}
			else if(( mode & DatePickerMode.Time ) == DatePickerMode.Time)
			{
				sb.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\"");
				sb.Append(" style=\""+(this.Display?"":"display:none")+";" + "\">") ;
				// The hour select takes the control's UniqueID, so its choice is the value
				// LoadPostData reads first.
				sb.Append("<tr><td><select" + ( this.ReadOnly ? " disabled" : "" ) + " id=\"" + this.UniqueID + "\" name=\"" + this.UniqueID + "\" style=\"width:50px;\">") ;
				// Create Hours
				for( int i=-1 ; i<24 ; i++ )
					if( i == -1 )
						sb.Append( "<option value=\"\">&nbsp;</option>");
					else
					{
						// Hours are compared as unpadded strings, so a parsed hour of "14" selects
						// option 14. The blank first option posts an empty hour.
						sb.Append( "<option value=\"" + i + "\"" );
						if( hour == i.ToString() )
							sb.Append( " selected" );
						sb.Append( ">" + i + "</option>" );
					}
				sb.Append("</select>&nbsp;");
				sb.Append("<select" + (this.ReadOnly?" disabled":"") + " id=\"" + this.UniqueID + "_Minute\" name=\"" + this.UniqueID + "_Minute\" style=\"width:50px;\">") ;
				for( int i=-1 ; i<12 ; i++ )
				{
					if( i == -1 )
						sb.Append( "<option value=\"\">&nbsp;</option>");
					else
					{
						// Minute options step by five: i = 0 to 11 gives 00, 05, up to 55. A
						// minute such as 7 never appears, so it renders unselected.
						int minute = i*5;
						string minv = minute < 10 ? "0" + minute.ToString(): minute.ToString();
						// The leading colon lets LoadPostData join hour and minute directly,
						// giving "14:05".
						sb.Append( "<option value=\":" + minv + "\"" );
						// min is unpadded, so a parsed "5" matches minute 5 even though the option
						// text reads ":05".
						if( min == minute.ToString() )
							sb.Append( " selected" );
						sb.Append( ">:" + minv + "</option>" );
					}
				}
				sb.Append("</select>");
                
				sb.Append("</td></tr></table>");
				
			}
			

			output.Write(sb.ToString());
		}
		#region 属性
		[Description("设置或获取日历控件引用的资源(图片,样式表文件,及Javascript脚本文件)的路径,以反斜杠结束"),Category("Calendar"),Browsable(true)]
		public string CalendarResource { 
			
			get { 
					
					// The default is a relative folder. Any value set here must end with a
					// separator, because file names are appended to it directly.
					if(ViewState["CalendarResource"]!=null)
						return ViewState["CalendarResource"].ToString(); 
					else
						return "CalendarResource/";
				
				
				
				
				
					
				
			}

			set { ViewState["CalendarResource"] = value; }

		}

		[Description("设置或获取日历控件的值"),Category("Calendar"),Browsable(true)]
		public string Value { 
			
			// When unset, this returns today's date as year-month-day without padding, so a new
			// control renders today.
			get { return ViewState["VALUE"]==null?System.DateTime.Now.Year.ToString()+"-"+System.DateTime.Now.Month.ToString()+"-"+System.DateTime.Now.Day.ToString():ViewState["VALUE"].ToString(); }

			set { ViewState["VALUE"] = value; }

		}


		[Description("设置或获取日历控件的显示样式"),Category("Calendar"),Browsable(true)]
		public DatePickerMode CalendarMode {  get { return ViewState["CalendarMode"]==null?DatePickerMode.Date:(DatePickerMode)ViewState["CalendarMode"]; }
			set {ViewState["CalendarMode"]=value;}}
		[Description("设置或获取日历控件是否显示"),Category("Calendar"),Browsable(true)]
		public bool Display {

			get
			{
					
				// The stored bool is read back through ToString and bool.Parse, which round-trips
				// "True" and "False".
				return ViewState["_Display"]==null?true:bool.Parse(ViewState["_Display"].ToString());
					
			}
			set
			{
					
				ViewState["_Display"]=value;
					
			}
		}
		[Description("设置或获取日历控件的只读属性"),Browsable(true),Category("Calendar")]
		public bool ReadOnly 
		{get{return ViewState["ReadOnly"]==null?false:bool.Parse(ViewState["ReadOnly"].ToString());}set{ViewState["ReadOnly"]=value;}}
		#endregion

		#region DatePickerMode enum
		/// <summary>
		/// Defines the valid modes when using the DatePicker control.
		/// Date          = date entry only mode
		/// Time          = time entry only mode
		/// All           = date and time in the same control together
		/// </summary>
		public enum DatePickerMode
		{
			/// <summary>
			/// These act as bit flags: All is Date combined with Time, and Render tests each bit
			/// separately.
			/// </summary>
			Date		= 1,
			Time		= 2,
			All			= 3
		}
		#endregion
	}
}
