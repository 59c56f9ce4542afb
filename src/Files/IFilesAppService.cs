/*
 * The file service behind FilesController, and its records.
 */
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;

namespace gardenor.lims.filemanagement.Files;

/// <summary>
/// IRemoteService marks this as an ABP remote service contract. FilesAppService implements it over
/// files on disk.
/// </summary>
public interface IFilesAppService : IRemoteService
{
    Task<FilesDto> CreateAsync(CreateUpdateFilesDto input);
    Task DeleteAsync(Guid id);
    Task<Tuple<FilesDto, byte[]>> DownloadFile(Guid id);
    Task<FilesDto> GetAsync(Guid id);
    Task<string> GetFilePathAsync(Guid id);
    Task<Dictionary<Guid, string>> GetFilesContentTypeAsync(Guid[] ids);
    Task<PagedResultDto<FilesDto>> GetListAsync(GetFilesListDto input);
    Task<FilesDto> UpdateAsync(Guid id, CreateUpdateFilesDto input);
    Task<FileUploadDto> Upload(IRemoteStreamContent streamContent);
}

/// <summary>
/// This is the input for both create and update. FilePath is stored as given and is later read by
/// DownloadFile.
/// </summary>
public class CreateUpdateFilesDto
{
    public string FileName { get; set; }
    public string ContentType { get; set; }
    public string FilePath { get; set; }
}

/// <summary>
/// The Id names both files that belong to a record.
/// </summary>
public class FilesDto : CreateUpdateFilesDto
{
    public Guid Id { get; set; }
}

public class GetFilesListDto
{
    public int SkipCount { get; set; }
    /// <summary>
    /// When the caller sends nothing, the default is used. A SkipCount of 0 with this default
    /// returns the first ten records by FileName.
    /// </summary>
    public int MaxResultCount { get; set; } = 10;
}

/// <summary>
/// Upload returns only the new id and the original name, not the content type or path.
/// </summary>
public class FileUploadDto
{
    public Guid Id { get; set; }
    public string FileName { get; set; }
}
