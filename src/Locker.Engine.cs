using System;

namespace Think
{
    public partial class Locker : ILocker, IDisposable
    {
        /// <summary>
        /// Looks up the licensing engine's type by name; a missing engine throws here
        /// </summary>
        private Locker()
        {
            _lockerType = Type.GetType("Think.Engine.LockerEngine, Think.Engine", true);
        }
    }
}
