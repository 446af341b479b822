using System.Globalization;

namespace SOLNOZO.Timetable.Helpers;

/// <summary>
/// Extensions for formatting timetable dates and times.
/// </summary>
public static class FormatExtensions
{
    private static readonly DateTime _infinityDate = new(2074, 1, 1);

    /// <summary>
    /// Converts a <c>DateOnly</c> to a locale-aware short date string.
    /// Returns empty string for null or MinValue; <c>>></c> for infinity dates.
    /// </summary>
    public static string ToDisplayString(this DateOnly? dateOnly)
    {
        // Null and MinValue both render as an empty string.
        if (dateOnly is null)
        {
            return "";
        }

        return dateOnly.Value.ToDisplayString();
    }

    /// <inheritdoc cref="ToDisplayString(DateTime?)"/>
    public static string ToDisplayString(this DateOnly dateOnly)
    {
        if (dateOnly == DateOnly.MinValue)
        {
            return "";
        }

        // Dates on or after the cutoff (1 January 2074) show as ">>" instead of a date, so a
        // far-future value reads as open-ended.
        if (dateOnly >= DateOnly.FromDateTime(_infinityDate.Date))
        {
            return ">>";
        }

        return dateOnly.ToString("d", CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Converts a <c>DateTime?</c> to a locale-aware short date string.
    /// Returns empty string for null or MinValue; <c>>></c> for infinity dates.
    /// </summary>
    public static string ToDisplayString(this DateTime? dateTime)
    {
        if (dateTime is null)
        {
            return "";
        }

        return dateTime.Value.ToDisplayString();
    }

    /// <inheritdoc cref="ToDisplayString(DateTime?)"/>
    public static string ToDisplayString(this DateTime dateTime)
    {
        // Only exact MinValue is blank; a time later on that same day still formats normally.
        if (dateTime == DateTime.MinValue)
        {
            return "";
        }

        // The cutoff is midnight of its day, so any time on 1 January 2074 already counts as
        // infinity.
        if (dateTime >= _infinityDate.Date)
        {
            return ">>";
        }

        return dateTime.ToString("d", CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Converts a <c>DateTime?</c> to a locale-aware short date + time string.
    /// Returns empty string for null or MinValue; <c>>></c> for infinity dates.
    /// </summary>
    public static string ToDisplayStringWithTime(this DateTime? dateTime)
    {
        if (dateTime is null)
        {
            return "";
        }

        return dateTime.Value.ToDisplayStringWithTime();
    }

    /// <inheritdoc cref="ToDisplayStringWithTime(DateTime?)"/>
    public static string ToDisplayStringWithTime(this DateTime dateTime)
    {
        if (dateTime == DateTime.MinValue)
        {
            return "";
        }

        if (dateTime >= _infinityDate.Date)
        {
            return ">>";
        }

        var culture = CultureInfo.CurrentCulture;

        // Only this method switches to the fixed day.month.year pattern for Slovak cultures; the
        // date-only overloads always use the culture's "d" format. The check matches any culture
        // name beginning with "sk", ignoring case.
        if (culture.Name.StartsWith("sk", StringComparison.OrdinalIgnoreCase))
        {
            return dateTime.ToString("dd.MM.yyyy HH:mm:ss", culture);
        }

        return dateTime.ToString("G", culture);
    }
}
