/*
 * Builds a small WPF dialog in code: the caller runs frmYesNo2, or a subclass's builder, to lay
 * out the text and buttons, then shows the window and reads Result. Each button stores its outcome
 * and closes the window, and closing it any other way leaves Result at Cancel.
 */
using System.Windows;
using System.Windows.Controls;

namespace ValbeVik
{
    public class frmYesNo2WPF : Window
    {
        public BDialogResult Result = BDialogResult.Cancel;

        public void frmYesNo2(string text, bool extensionmode)
        {
            // Yes continues and No is the extend-licence button; extension mode only changes the
            // Yes label.
            Build(text, ResultButton(extensionmode ? "Fortsätt i förlängningsläge" : "OK", BDialogResult.Yes), ResultButton("Förläng licensperioden", BDialogResult.No));
        }

        protected void Build(string text, params Button[] buttons)
        {
            StackPanel buttonpanel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            foreach (Button b in buttons)
                buttonpanel.Children.Add(b);
            StackPanel panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = text });
            panel.Children.Add(buttonpanel);
            // Build must run before the window is shown, since it replaces the whole content.
            Content = panel;
            Title = GblVal.productcaption + " Förläng licenstid";
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Topmost = true;
        }

        protected Button ResultButton(string text, BDialogResult result)
        {
            Button b = new Button { Content = text, Margin = new Thickness(6, 12, 0, 0), Padding = new Thickness(8, 2, 8, 2) };
            b.Click += (s, e) => { Result = result; Close(); };
            return b;
        }
    }
}
