/*
 * Registers the module with the host. It loads after the shared HTTP API, application contracts
 * and ABP MVC modules, makes MVC find this assembly's controllers, and lets the module's texts
 * fall back to the ABP UI texts.
 */
using Localization.Resources.AbpUi;
using gardenor.lims.shared;
using gardenor.lims.filemanagement.Localization;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace gardenor.lims.filemanagement;

[DependsOn(
    typeof(sharedHttpApiModule),
    typeof(filemanagementApplicationContractsModule),
    typeof(AbpAspNetCoreMvcModule))]
public class filemanagementHttpApiModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // The IfNotExists check keeps the assembly from being added twice when another module
            // has already registered it.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(filemanagementHttpApiModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            // Keys missing from filemanagementResource are looked up in AbpUiResource.
            options.Resources
                .Get<filemanagementResource>()
                .AddBaseTypes(
                    typeof(AbpUiResource)
                );
        });
    }
}
