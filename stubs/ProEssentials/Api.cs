// Stand-in for ProEssentials' flat Api calls (Gigasoft.ProEssentials.Api): cell access to a Pesgo's data arrays by handle and property id.
using System;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials
{
    public static class Api
    {
        // The callers' id for PeData.Xii (double X values).
        private const int XiiData = 3013;

        private static ICells Cells(IntPtr hObject, int property)
        {
            Pesgo chart = Pesgo.FromHandle(hObject);
            switch (property)
            {
                case (int)PEP.faXData: return chart.PeData.X;
                case (int)PEP.faYData: return chart.PeData.Y;
                case XiiData: return chart.PeData.Xii;
                default: throw new ArgumentOutOfRangeException(nameof(property), property, "No data array has this id.");
            }
        }

        /// <summary>Reads one cell (flat index: subset * Points + point).</summary>
        public static void PEvgetcellW<T>(IntPtr hObject, int property, int index, ref T value)
        {
            value = (T)Convert.ChangeType(Cells(hObject, property).Get(index), typeof(T));
        }

        /// <summary>Replaces the array with the first count values.</summary>
        public static void PEvsetW(IntPtr hObject, int property, Array values, int count)
        {
            ICells cells = Cells(hObject, property);
            cells.Clear(0);
            for (int i = 0; i < count; i++)
                cells.Set(i, Convert.ToDouble(values.GetValue(i)));
        }

        /// <summary>Writes count cells from start on; cells past the end of values get fill.</summary>
        public static void PEvsetEx<T>(IntPtr hObject, int property, int start, int count, Array values, ref T fill)
        {
            ICells cells = Cells(hObject, property);
            for (int i = 0; i < count; i++)
                cells.Set(start + i, Convert.ToDouble(i < values.Length ? values.GetValue(i) : fill));
        }
    }
}
