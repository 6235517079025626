using System;

namespace Think
{
    public partial class Locker : ILocker, IDisposable
    {
    }
}
