/*
 * Exposes the file service over HTTP under api/filemanagement/files. Every action passes its input
 * straight to the injected IFilesAppService and returns the result unchanged, except Download,
 * which turns the returned record and bytes into a raw file response. Because the controller
 * implements IFilesAppService itself, each service method needs a matching action here.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;

namespace gardenor.lims.filemanagement.Files;

[Area("filemanagement")]
[Route("api/filemanagement/files")]
[RemoteService(Name = "filemanagement")]
public class FilesController : filemanagementController, IFilesAppService
{
    private readonly IFilesAppService FilesAppService;

    public FilesController(IFilesAppService filesAppService)
    {
        FilesAppService = filesAppService;
    }

    [HttpPost]
    public async Task<FilesDto> CreateAsync(CreateUpdateFilesDto input)
    {
        return await FilesAppService.CreateAsync(input).ConfigureAwait(false);
    }

    [HttpDelete]
    public async Task DeleteAsync(Guid id)
    {
        await FilesAppService.DeleteAsync(id).ConfigureAwait(false);
    }

    [HttpGet("Download")]
    public async Task<ActionResult> DownloadAsync(Guid id)
    {
        // Item1 is the file record, and its ContentType labels the response; Item2 holds the
        // file's bytes.
        var file = await FilesAppService.DownloadFile(id).ConfigureAwait(false);
        HttpContext.Response.ContentType = file.Item1.ContentType;
        // The bytes are sent as the response body rather than serialized as JSON.
        return File(file.Item2,file.Item1.ContentType);
    }

    /// <summary>
    /// Unlike Download, this returns the record and bytes together as one serialized tuple.
    /// </summary>
    [HttpGet("DownloadFile")]
    public Task<Tuple<FilesDto, byte[]>> DownloadFile(Guid id)
    {
        return FilesAppService.DownloadFile(id);
    }

    [HttpGet]
    public async Task<FilesDto> GetAsync(Guid id)
    {
        return await FilesAppService.GetAsync(id).ConfigureAwait(false);
    }

    [HttpGet("GetFilePath")]
    public async Task<string> GetFilePathAsync(Guid id)
    {
        return await FilesAppService.GetFilePathAsync(id).ConfigureAwait(false);
    }

    [HttpGet("GetFilesContentType")]
    public async Task<Dictionary<Guid, string>> GetFilesContentTypeAsync(Guid[] ids)
    {
        return await FilesAppService.GetFilesContentTypeAsync(ids).ConfigureAwait(false);
    }

    [HttpGet("GetList")]
    public async Task<PagedResultDto<FilesDto>> GetListAsync(GetFilesListDto input)
    {
        return await FilesAppService.GetListAsync(input).ConfigureAwait(false);
    }

    [HttpPut]

    public async Task<FilesDto> UpdateAsync(Guid id, CreateUpdateFilesDto input)
    {
        return await FilesAppService.UpdateAsync(id, input).ConfigureAwait(false);
    }

    [HttpPost("Upload")]
    public Task<FileUploadDto> Upload(IRemoteStreamContent streamContent)
    {
        return FilesAppService.Upload(streamContent);
    }
}
