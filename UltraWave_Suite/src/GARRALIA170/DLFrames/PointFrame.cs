using System;
using System.IO;

namespace UltraWave_Suite.GARRALIA170.DLFrames
{
    /// <summary>
    /// Represent frame in hte config channel
    /// </summary>
    class PointFrame : RouteFrame
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="MemN">Memory number</param>
        /// <param name="RouteN">Route number</param>
        /// <param name="aName">Point name</param>
        public PointFrame(UInt16 MemN,Byte RouteN,String aName):base(MemN,RouteN,aName)
        {
            // Same layout as RouteFrame but starting from 0x60. Bit 0x20 is still set, so the
            // dirty flag decodes true.
            this.FirstByte= 0x60;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="afirstByte">A byte</param>
        /// <param name="aFile">File stream</param>
        public PointFrame(Byte afirstByte, FileStream aFile):base(afirstByte,aFile)
        {
        }

    }
}
