/*
 * Gives the design surface a static preview of a Calendar: a one-cell table holding a text box
 * filled with the control's Value and the calendar image from its CalendarResource path.
 * Initialize must run before GetDesignTimeHtml, which reads the stored control.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.ComponentModel;
using System.IO;

namespace AspWebControl
{
    public class CalendarDesigner : ControlDesigner
    {
        Calendar _Calendar;

        public CalendarDesigner()
        {
        }

        public override void Initialize(IComponent component)
        {
            // The cast throws if the designer is attached to anything but a Calendar.
            _Calendar = (Calendar)component;
            base.Initialize( component );
        }

        public override string GetDesignTimeHtml()
        {
            StringWriter sw = new StringWriter();
            HtmlTextWriter textWriter = new HtmlTextWriter( sw );

            Table table = new Table();
            table.CellPadding = 0;
            table.CellSpacing = 0;

            TableRow row = new TableRow();
            TableCell cell = new TableCell();

            TextBox txtBox = new TextBox();
            txtBox.Width = new Unit( "100px" );

            // An unset Value reads as today's date, so the preview shows today.
            txtBox.Text = _Calendar.Value;
            cell.Controls.Add( txtBox );

            Image image = new Image();
            // The path is resolved relative to the design-time page, so the image appears only if
            // that folder exists there.
            image.ImageUrl = _Calendar.CalendarResource + "Calendar.gif";
            image.ImageAlign = ImageAlign.Top;
            image.BorderWidth = new Unit( "0px" );
            
            cell.Controls.Add( image );
            cell.Wrap = false;

            row.Cells.Add( cell ); 
            table.Rows.Add( row );
            
            table.RenderControl( textWriter );

            return sw.ToString();
        }
    }
}
