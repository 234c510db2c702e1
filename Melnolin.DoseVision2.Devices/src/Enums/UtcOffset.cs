using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Enums;

/// <summary>
/// UTC Offsets
/// </summary>
public enum UtcOffset : sbyte
{
    /// <summary>
    ///     UTC+14:00
    /// </summary>
    [Display(Name = "UTC +14:00")] [Description("UTC +14:00")] UTC_P1400 = 56,

    /// <summary>
    ///     UTC+13:00
    /// </summary>
    [Display(Name = "UTC +13:00")] [Description("UTC +13:00")] UTC_P1300 = 52,

    /// <summary>
    ///     UTC+12:45
    /// </summary>
    [Display(Name = "UTC +12:45")] [Description("UTC +12:45")] UTC_P1245 = 51,


    /// <summary>
    ///     UTC+12:00
    /// </summary>
    [Display(Name = "UTC +12:00")] [Description("UTC +12:00")] UTC_P1200 = 48,

    /// <summary>
    ///     UTC+11:30
    /// </summary>
    [Display(Name = "UTC +11:30")] [Description("UTC +11:30")] UTC_P1130 = 46,

    /// <summary>
    ///     UTC+11:00
    /// </summary>
    [Display(Name = "UTC +11:00")] [Description("UTC +11:00")] UTC_P1100 = 44,

    /// <summary>
    ///     UTC+10:30
    /// </summary>
    [Display(Name = "UTC +10:30")] [Description("UTC +10:30")] UTC_P1030 = 42,

    /// <summary>
    ///     UTC+10:00
    /// </summary>
    [Display(Name = "UTC +10:00")] [Description("UTC +10:00")] UTC_P1000 = 40,

    /// <summary>
    ///     UTC+09:30
    /// </summary>
    [Display(Name = "UTC +09:30")] [Description("UTC +09:30")] UTC_P0930 = 38,

    /// <summary>
    ///     UTC+09:00
    /// </summary>
    [Display(Name = "UTC +09:00")] [Description("UTC +09:00")] UTC_P0900 = 36,

    /// <summary>
    ///     UTC+08:45
    /// </summary>
    [Display(Name = "UTC +08:45")] [Description("UTC +08:45")] UTC_P0845 = 35,

    /// <summary>
    ///     UTC+08:00
    /// </summary>
    [Display(Name = "UTC +08:00")] [Description("UTC +08:00")] UTC_P0800 = 32,

    /// <summary>
    ///     UTC+07:00
    /// </summary>
    [Display(Name = "UTC +07:00")] [Description("UTC +07:00")] UTC_P0700 = 28,

    /// <summary>
    ///     UTC+06:30
    /// </summary>
    [Display(Name = "UTC +06:30")] [Description("UTC +06:30")] UTC_P0630 = 26,

    /// <summary>
    ///     UTC+06:00
    /// </summary>
    [Display(Name = "UTC +06:00")] [Description("UTC +06:00")] UTC_P0600 = 24,

    /// <summary>
    ///     UTC+05:45
    /// </summary>
    [Display(Name = "UTC +05:45")] [Description("UTC +05:45")] UTC_P0545 = 23,

    /// <summary>
    ///     UTC+05:30
    /// </summary>
    [Display(Name = "UTC +05:30")] [Description("UTC +05:30")] UTC_P0530 = 22,

    /// <summary>
    ///     UTC+05:00
    /// </summary>
    [Display(Name = "UTC +05:00")] [Description("UTC +05:00")] UTC_P0500 = 20,

    /// <summary>
    ///     UTC+04:30
    /// </summary>
    [Display(Name = "UTC +04:30")] [Description("UTC +04:30")] UTC_P0430 = 18,

    /// <summary>
    ///     UTC+04:00
    /// </summary>
    [Display(Name = "UTC +04:00")] [Description("UTC +04:00")] UTC_P0400 = 16,

    /// <summary>
    ///     UTC+03:30
    /// </summary>
    [Display(Name = "UTC +03:30")] [Description("UTC +03:30")] UTC_P0330 = 14,

    /// <summary>
    ///     UTC+03:00
    /// </summary>
    [Display(Name = "UTC +03:00")] [Description("UTC +03:00")] UTC_P0300 = 12,

    /// <summary>
    ///     UTC+02:00
    /// </summary>
    [Display(Name = "UTC +02:00")] [Description("UTC +02:00")] UTC_P0200 = 8,

    /// <summary>
    ///     UTC+01:00
    /// </summary>
    [Display(Name = "UTC +01:00")] [Description("UTC +01:00")] UTC_P0100 = 4,

    /// <summary>
    ///     Universal Time Coordinated
    /// </summary>
    [Display(Name = "UTC +00:00")] [Description("UTC +00:00")] UTC = 0,

    /// <summary>
    ///     UTC-01:00
    /// </summary>
    [Display(Name = "UTC -01:00")] [Description("UTC -01:00")] UTC_M0100 = -4,

    /// <summary>
    ///     UTC-02:00
    /// </summary>
    [Display(Name = "UTC -02:00")] [Description("UTC -02:00")] UTC_M0200 = -8,

    /// <summary>
    ///     UTC-03:00
    /// </summary>
    [Display(Name = "UTC -03:00")] [Description("UTC -03:00")] UTC_M0300 = -12,

    /// <summary>
    ///     UTC-03:30
    /// </summary>
    [Display(Name = "UTC -03:30")] [Description("UTC -03:30")] UTC_M0330 = -14,

    /// <summary>
    ///     UTC-04:00
    /// </summary>
    [Display(Name = "UTC -04:00")] [Description("UTC -04:00")] UTC_M0400 = -16,

    /// <summary>
    ///     UTC-04:30
    /// </summary>
    [Display(Name = "UTC -04:30")] [Description("UTC -04:30")] UTC_M0430 = -18,

    /// <summary>
    ///     UTC-05:00
    /// </summary>
    [Display(Name = "UTC -05:00")] [Description("UTC -05:00")] UTC_M0500 = -20,

    /// <summary>
    ///     UTC-06:00
    /// </summary>
    [Display(Name = "UTC -06:00")] [Description("UTC -06:00")] UTC_M0600 = -24,

    /// <summary>
    ///     UTC-07:00
    /// </summary>
    [Display(Name = "UTC -07:00")] [Description("UTC -07:00")] UTC_M0700 = -28,

    /// <summary>
    ///     UTC-08:00
    /// </summary>
    [Display(Name = "UTC -08:00")] [Description("UTC -08:00")] UTC_M0800 = -32,

    /// <summary>
    ///     UTC-09:00
    /// </summary>
    [Display(Name = "UTC -09:00")] [Description("UTC -09:00")] UTC_M0900 = -36,

    /// <summary>
    ///     UTC-09:30
    /// </summary>
    [Display(Name = "UTC -09:30")] [Description("UTC -09:30")] UTC_M0930 = -38,

    /// <summary>
    ///     UTC-10:00
    /// </summary>
    [Display(Name = "UTC -10:00")] [Description("UTC -10:00")] UTC_M1000 = -40,

    /// <summary>
    ///     UTC-11:00
    /// </summary>
    [Display(Name = "UTC -11:00")] [Description("UTC -11:00")] UTC_M1100 = -44,

    /// <summary>
    ///     UTC-12:00
    /// </summary>
    [Display(Name = "UTC -12:00")] [Description("UTC -12:00")] UTC_M1200 = -48
}
