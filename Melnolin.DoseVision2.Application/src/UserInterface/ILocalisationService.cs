/*
 * Localises resource strings, optionally formatted with arguments, enum values passed as object,
 * and dates in one of the DateFormat variants.
 */
namespace Melnolin.DoseVision2.Application.UserInterface
{
    using System;

    using CultureInfo = System.Globalization.CultureInfo;

    public interface ILocalisationService
    {
        string Localize(string resourceString);

        string Localize(string resourceString, params object[] args);

        string LocalizeEnum(object @enum);

        string LocalizeDateTime(DateTime dateTime, DateFormat format);

        /// <summary>
        /// The enum is nested, so callers name it ILocalisationService.DateFormat; ISO_Date is zero
        /// and is its default.
        /// </summary>
        public enum DateFormat
        {
            ISO_Date,
            ISO_DateTime,
        }
    }
}
