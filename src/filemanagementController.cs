/*
 * Base controller for the module that points its controllers' localized texts at
 * filemanagementResource.
 */
using gardenor.lims.filemanagement.Localization;
using Volo.Abp.AspNetCore.Mvc;

namespace gardenor.lims.filemanagement;

public abstract class filemanagementController : AbpControllerBase
{
    protected filemanagementController()
    {
        LocalizationResource = typeof(filemanagementResource);
    }
}
