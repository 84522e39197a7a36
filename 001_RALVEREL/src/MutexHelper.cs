using System.Threading;

/// <summary>
/// Named system mutexes used to detect a second running instance of this app and whether the
/// launcher is running.
/// </summary>
public static class MutexHelper
{
    private const string NameAlraNo = "48C46A12-645C-467D-AD2B-A296AA6B7018-AlraNo";
    private const string NameLauncher = "8138B4D3-57F6-48CA-9D8C-237E142F2461-CGL";

    /// <summary>
    /// Process가 실행되는 중에 다시 넣어준 Mutex는 OS가 해제를 알아서 처리해주므로 처리하지 않아도 된다.
    /// https://stackoverflow.com/questions/3136996/how-to-create-program-instance-checker-so-that-no-more-than-one-instance-of-eac
    /// </summary>
    public static bool TryCreateNew(out Mutex mutex)
    {
        // Requests initial ownership, so only the first process gets createdNew true; the caller
        // must keep the mutex alive for as long as it should hold the name.
        mutex = new Mutex(true, NameAlraNo, out var createdNew);
        return createdNew;
    }

    public static bool IsLauncherExist()
    {
        // Opens without ownership; doesExist is really createdNew, so true means no launcher held
        // the name and this temporary mutex is dropped.
        var mutex = new Mutex(false, NameLauncher, out var doesExist);
        if (doesExist)
        {
            mutex.Dispose();
        }

        // Returns true only when the named mutex already existed, meaning the launcher process is
        // running.
        return !doesExist;
    }
}
