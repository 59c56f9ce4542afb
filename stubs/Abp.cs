/*
 * Stands in for the parts of ABP's MVC, DTO, localization and UI packages that the module calls,
 * which no registry here serves.
 */
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Volo.Abp.Content;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc
{
    public abstract class AbpControllerBase : ControllerBase
    {
        protected Type LocalizationResource { get; set; }
    }

    public class AbpAspNetCoreMvcModule : AbpModule
    {
        /// <summary>
        /// This stub only adds controllers with the body convention and stream binder below, while
        /// ABP's module configures much more of MVC.
        /// </summary>
        public override void ConfigureServices(ServiceConfigurationContext context) =>
            context.Services.ExecutePreConfiguredActions(context.Services.AddControllers(options =>
            {
                options.Conventions.Add(new BodyInputConvention());
                options.ModelBinderProviders.Insert(0, new RemoteStreamContentBinder());
            }));
    }

    public static class AbpMvcBuilderExtensions
    {
        public static IMvcBuilder AddApplicationPartIfNotExists(this IMvcBuilder mvcBuilder, Assembly assembly) =>
            mvcBuilder.PartManager.ApplicationParts.Any(p => p.Name == assembly.GetName().Name)
                ? mvcBuilder
                : mvcBuilder.AddApplicationPart(assembly);
    }

    // Binds class-typed POST and PUT inputs from the JSON body.
    public class BodyInputConvention : IParameterModelConvention
    {
        public void Apply(ParameterModel parameter)
        {
            if (parameter.ParameterType.IsClass && parameter.ParameterType != typeof(string)
                && parameter.Action.Attributes.Any(a => a is HttpPostAttribute or HttpPutAttribute))
            {
                parameter.BindingInfo = new BindingInfo { BindingSource = BindingSource.Body };
            }
        }
    }

    // Binds IRemoteStreamContent from the first file of a multipart form.
    public class RemoteStreamContentBinder : IModelBinderProvider, IModelBinder
    {
        public IModelBinder GetBinder(ModelBinderProviderContext context) =>
            context.Metadata.ModelType == typeof(IRemoteStreamContent) ? this : null;

        public async Task BindModelAsync(ModelBindingContext context)
        {
            var file = (await context.HttpContext.Request.ReadFormAsync()).Files[0];
            context.Result = ModelBindingResult.Success(new RemoteStreamContent(file.OpenReadStream(), file.FileName, file.ContentType));
        }
    }
}

namespace Volo.Abp.Application.Dtos
{
    public record PagedResultDto<T>(long TotalCount, List<T> Items);
}

namespace Volo.Abp.Localization
{
    public class AbpLocalizationOptions
    {
        public LocalizationResourceDictionary Resources { get; } = new();
    }

    public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
    {
        /// <summary>
        /// An unknown type gets a new empty resource added here, unlike ABP, which throws for an
        /// unknown resource type.
        /// </summary>
        public LocalizationResource Get<T>() => TryGetValue(typeof(T), out var resource) ? resource : this[typeof(T)] = new();
    }

    public class LocalizationResource : List<Type>
    {
        public void AddBaseTypes(params Type[] types) => AddRange(types);
    }
}

namespace Localization.Resources.AbpUi
{
    public class AbpUiResource
    {
    }
}
