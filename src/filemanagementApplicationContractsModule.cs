/*
 * Declares an ABP module with no dependencies or overrides of its own.
 */
using Volo.Abp.Modularity;

namespace gardenor.lims.filemanagement;

public class filemanagementApplicationContractsModule : AbpModule
{
}
