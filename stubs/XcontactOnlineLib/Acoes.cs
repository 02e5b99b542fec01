// Stands in for the online-server client library: actions sent to the server.
using System.Collections.Generic;

namespace XcontactOnlineLib.Acoes
{
    public class QueueStatus { public string queue; }
    public class QueueAdd { public string membername, location, queue; }
    public class QueueAddMultiple { public string membername, location; public List<string> queue; }
    public class QueueRemove { public string queue, location; }
    public class QueueRemoveMultiple { public string location; public List<string> queue; }
    public class QueuePause { public string location, reason; }
    public class QueueUnpause { public string location; }
}
