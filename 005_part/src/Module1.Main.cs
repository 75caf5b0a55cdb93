using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
  /// <summary>
  /// The start. The image's own start (_WinMainCRTStartup into MFC's WinMain) is native and not
  /// part of it; this does what it did: the app object and its base, the tray icon, and the audio
  /// service's transmitter thread until the tray is closed, then CleanUp, which sets the service's
  /// stop event.
  /// </summary>
  [System.STAThread()]
  internal static unsafe int Main()
  {
    sbyte* name = (sbyte*)Marshal.StringToHGlobalAnsi("ANIMAL");
    ANIMALAPP* app = bcp((ANIMALAPP*)@new((uint)sizeof(ANIMALAPP)), name, GetExeFullName());
    ANIMAL_BASE* animal = (ANIMAL_BASE*)@new((uint)sizeof(ANIMAL_BASE));
    if (bcn(animal, app, name, true) == null)
    {
      bcq(app);
      return 1;
    }
    new AnimalNotify(animal).CreateNotify();
    nint service = (nint)animal->AudioService;
    Thread transmitter = new Thread(() => TransmitterThreadProc((IAUDIO_SERVICE*)service));
    transmitter.Start();
    AnimalNotify.WaitNotify();
    bco(animal);
    transmitter.Join();
    bcq(app);
    return 0;
  }

  private static System.IntPtr exeFullName;

  /// <summary>
  /// Full path of this program's exe, as an ANSI string that lives as long as the process.
  /// </summary>
  internal static unsafe sbyte* GetExeFullName()
  {
    if (exeFullName == System.IntPtr.Zero)
    {
      exeFullName = Marshal.StringToHGlobalAnsi(typeof(Module1).Assembly.Location);
    }
    return (sbyte*)exeFullName;
  }
}
