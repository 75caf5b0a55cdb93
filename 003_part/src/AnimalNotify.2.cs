using System;
using System.Drawing;
using System.Windows.Forms;

public partial class AnimalNotify
{
    /// <summary>
    /// Body of the tray thread: shows the icon with its menu, runs the message loop until
    /// Application.Exit, then takes the icon away.
    /// </summary>
    private void AppNotifyLoop()
    {
        ContextMenu menu = new ContextMenu();
        menu.MenuItems.Add("Configure service", new EventHandler(MenuItem_ConfigService_Click));
        menu.MenuItems.Add("Exit", new EventHandler(MenuItem_Exit_Click));
        // No icon art comes with the program: a blank square stands in for it.
        Bitmap art = new Bitmap(16, 16);
        Graphics.FromImage(art).Clear(Color.Gray);
        Icon = new NotifyIcon();
        Icon.Icon = System.Drawing.Icon.FromHandle(art.GetHicon());
        Icon.Text = "ANIMAL";
        Icon.ContextMenu = menu;
        Icon.Visible = true;
        Application.Run();
        Icon.Visible = false;
        Icon.Dispose();
    }
    void MenuItem_Exit_Click(object sender, EventArgs e)
    {
        Dispose();
    }
    /// <summary>
    /// Blocks until the tray thread has ended.
    /// </summary>
    internal static void WaitNotify()
    {
        NotifyThread.Join();
    }
}
