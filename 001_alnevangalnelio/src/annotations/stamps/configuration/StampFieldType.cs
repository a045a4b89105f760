/*
 * Kinds of stamp field content: user, company, dates in several formats, project details or an
 * attribute.
 */
namespace alnevan.galnelio.annotations.stamps.configuration;

public enum StampFieldType
{
    Unknown,
    CurrentUser,
    Company,
    CurrentDate,
    CurrentDate_dd_MMM_yyyy,
    CurrentDate_mmmm_dd_yyyy,
    CurrentDate_ddd_mmm_dd_yyyy,
    ProjectName,
    ProjectNumber,
    ProjectNameAndNumber,
    Attribute
}
