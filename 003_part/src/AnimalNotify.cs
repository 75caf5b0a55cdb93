/*
 * Holds a pointer to an ANIMAL_BASE and starts AppNotifyLoop on a separate thread through
 * CreateNotify. Disposing calls Application.Exit, and a click handler launches the executable path
 * returned by Module1.GetExeFullName.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

public partial class AnimalNotify:IDisposable
{
    public unsafe AnimalNotify(ANIMAL_BASE* animal):base()
    {
        this.Animal = animal;
    }
    public unsafe void CreateNotify()
    {
        Thread notify_thread = new Thread(new ThreadStart(AppNotifyLoop));
        // NotifyThread is static, so every instance shares it and a later CreateNotify call
        // replaces the stored reference.
        NotifyThread = notify_thread;
        NotifyThread.Start();
    }

    static AnimalNotify()
    {

    }
    private void ark()
    {
        Application.Exit();
    }
    public static NotifyIcon Icon;
    unsafe void MenuItem_ConfigService_Click(object sender,EventArgs e)
    {
        string Path=null;
        Path=new string(Module1.GetExeFullName());
        Process.Start(Path);
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool e)
    {
        if(e)
        {
            // Only Dispose(true) exits the application; Dispose(false) does nothing.
            this.ark();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    private static Thread NotifyThread;
    private unsafe ANIMAL_BASE* Animal;
}
