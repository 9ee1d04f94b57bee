/*
 * Converts a text code to an UpdateImageType value and returns UNKNOWN when the code cannot be
 * parsed.
 */
using System;

namespace GARRALIA.SharedClasses.Enums
{
    public class Converters
    {
        public static UpdateImageType toUpdateImageType(string imageTypeCode)
        {
            UpdateImageType uiImageType = UpdateImageType.UNKNOWN;

            try
            {
                // The match ignores case. A null, empty or unmatched code throws, the empty catch
                // swallows it and UNKNOWN is returned.
                uiImageType = (UpdateImageType)Enum.Parse(typeof(UpdateImageType), imageTypeCode, true);
            }
            catch (Exception)
            { }

            return uiImageType;
        }
    }
}
