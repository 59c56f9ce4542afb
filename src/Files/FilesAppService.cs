/*
 * Keeps each file record as files/{id}.json and each upload's bytes as files/{id}.
 */
using System.Text.Json;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;
using Volo.Abp.DependencyInjection;

namespace gardenor.lims.filemanagement.Files;

/// <summary>
/// Every call reads from or writes to JSON files in one folder, so the only state the class holds
/// is that folder's path.
/// </summary>
public class FilesAppService : IFilesAppService, ITransientDependency
{
    /// <summary>
    /// This runs once, when the class is first used. The folder is created if it is absent,
    /// relative to the process working directory. FullName makes every later path absolute.
    /// </summary>
    private static readonly string Folder = Directory.CreateDirectory("files").FullName;

    private static string RecordPath(Guid id) => Path.Combine(Folder, id + ".json");

    /// <summary>
    /// A missing record shows up as the exception from File.ReadAllTextAsync. The property names
    /// match because the same default serializer options wrote them.
    /// </summary>
    private static async Task<FilesDto> ReadAsync(string path) =>
        JsonSerializer.Deserialize<FilesDto>(await File.ReadAllTextAsync(path));

    /// <summary>
    /// Any existing file with this id is overwritten, so this one step serves both create and
    /// update.
    /// </summary>
    private static async Task<FilesDto> SaveAsync(Guid id, CreateUpdateFilesDto input)
    {
        var record = new FilesDto { Id = id, FileName = input.FileName, ContentType = input.ContentType, FilePath = input.FilePath };
        await File.WriteAllTextAsync(RecordPath(id), JsonSerializer.Serialize(record));
        return record;
    }

    public Task<FilesDto> CreateAsync(CreateUpdateFilesDto input) => SaveAsync(Guid.NewGuid(), input);

    public Task DeleteAsync(Guid id) => Task.Run(() => File.Delete(RecordPath(id)));

    public async Task<Tuple<FilesDto, byte[]>> DownloadFile(Guid id)
    {
        var record = await GetAsync(id);
        // The bytes are read from whatever FilePath the record holds, not necessarily from the
        // folder.
        return Tuple.Create(record, await File.ReadAllBytesAsync(record.FilePath));
    }

    public Task<FilesDto> GetAsync(Guid id) => ReadAsync(RecordPath(id));

    public async Task<string> GetFilePathAsync(Guid id) => (await GetAsync(id)).FilePath;

    public async Task<Dictionary<Guid, string>> GetFilesContentTypeAsync(Guid[] ids) =>
        (await Task.WhenAll(ids.Distinct().Select(GetAsync))).ToDictionary(r => r.Id, r => r.ContentType);

    public async Task<PagedResultDto<FilesDto>> GetListAsync(GetFilesListDto input)
    {
        var records = await Task.WhenAll(Directory.GetFiles(Folder, "*.json").Select(ReadAsync));
        // TotalCount counts every record before paging. For example, SkipCount 10 with
        // MaxResultCount 10 returns the 11th to 20th records by FileName.
        return new PagedResultDto<FilesDto>(records.Length,
            records.OrderBy(r => r.FileName).Skip(input.SkipCount).Take(input.MaxResultCount).ToList());
    }

    public async Task<FilesDto> UpdateAsync(Guid id, CreateUpdateFilesDto input)
    {
        // This read exists so that an unknown id fails before anything is written. Without it,
        // SaveAsync would create a new record under that id.
        await GetAsync(id);
        return await SaveAsync(id, input);
    }

    public async Task<FileUploadDto> Upload(IRemoteStreamContent streamContent)
    {
        var id = Guid.NewGuid();
        // The bytes have no extension, so the *.json filter in GetListAsync skips them.
        var path = Path.Combine(Folder, id.ToString());
        await using (var file = File.Create(path))
        {
            await streamContent.GetStream().CopyToAsync(file);
        }
        // The using block above has already closed the byte file. The stored absolute path is what
        // DownloadFile reads later.
        await SaveAsync(id, new CreateUpdateFilesDto { FileName = streamContent.FileName, ContentType = streamContent.ContentType, FilePath = path });
        return new FileUploadDto { Id = id, FileName = streamContent.FileName };
    }
}
