/*
 * Interface type enum for WmsBLL.SaveInterface; its single member equals zero.
 */
using System;

namespace MESClassLibrary.Enum
{
    public enum WmsInterfaceEnum
    {
        塑件箱码报工 = 0
    }
}
