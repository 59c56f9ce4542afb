/*
 * Declares an empty class with no members or base type.
 */
namespace gardenor.lims.filemanagement.Localization;

public class filemanagementResource
{
}
