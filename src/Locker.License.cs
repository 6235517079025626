using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Think
{
    partial class Locker
    {
        public sealed partial class License
        {

            /// <summary>
            /// 隐式转换
            /// </summary>
            /// <param name="lic"></param>
            /// <returns></returns>
            [return: NotNullIfNotNull("lic")]
            public static implicit operator License(System.ComponentModel.License lic)
            {
                // A null input maps to null, matching the NotNullIfNotNull contract; any non-null
                // standard license is wrapped.
                if (lic != null)
                {
                    return new License(lic);
                }

                // Returning null keeps implicit conversion from throwing on null.
                return null;
            }

        }
    }
}
