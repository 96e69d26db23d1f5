/*
 * Finds where the source and destination builds keep their user settings file, under local
 * application data, and lets callers read or replace either path. The constructor works out both
 * paths at once: it fills placeholders in the configured executable paths, hashes each result, and
 * builds a folder named from the company, the executable name plus "_Url_" and the hash, and the
 * version. The source path stays unset when its file is missing. A missing destination file is
 * created empty, so after construction the target path is always set and the file exists.
 */
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Providers;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Providers.Options;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services.Options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp;

public class UserSettingsFileProvider : IUserSettingsFileProvider
{
    public string SourceUserSettingsFilePath { get; private set; }
    public string TargetUserSettingsFilePath { get; private set; }

    private readonly MigrationServiceOptions _migrationServiceOptions;
    private readonly ILogger<MigrationService> _logger;

    private readonly string _productNamePlaceholder = "{productName}";
    private readonly string _executableNamePlaceholder = "{executableName}";

    public UserSettingsFileProvider(IOptions<MigrationServiceOptions> options, ILogger<MigrationService> logger)
    {
        _migrationServiceOptions = options.Value;
        _logger = logger;

        DetectUserSettingsFile();
    }

    public void UpdateSourceUserSettingsFile(string filePath)
    {
        SourceUserSettingsFilePath = filePath;

        _logger.LogInformation("Source user settings file changed: " + this.SourceUserSettingsFilePath);
    }

    public void UpdateTargetUserSettingsFile(string filePath)
    {
        TargetUserSettingsFilePath = filePath;

        _logger.LogInformation("Target user settings file changed: " + this.TargetUserSettingsFilePath);
    }

    public bool IsSourceFileExists()
    {
        // Checks for null or empty first, since the source path stays unset when detection finds
        // no file.
        return !string.IsNullOrEmpty(this.SourceUserSettingsFilePath) && File.Exists(this.SourceUserSettingsFilePath);
    }

    public bool IsTargetFileExists()
    {
        return !string.IsNullOrEmpty(this.TargetUserSettingsFilePath) && File.Exists(this.TargetUserSettingsFilePath);
    }

    public string GetSourceUserSettingsFile()
    {
        return this.SourceUserSettingsFilePath;
    }

    public string GetTargetUserSettingsFile()
    {
        return this.TargetUserSettingsFilePath;
    }

    private void DetectUserSettingsFile()
    {
        var settings = _migrationServiceOptions.UserSettingsFileOptions;

        // Product name is replaced before executable name. Both configured paths must be non-null,
        // or Replace throws during construction.
        var sourceExePath = settings.SourceExecutablePath.Replace(_productNamePlaceholder, settings.ProductName).Replace(_executableNamePlaceholder, settings.ExecutableName);
        var destinationExePath = settings.DestinationExecutablePath.Replace(_productNamePlaceholder, settings.ProductName).Replace(_executableNamePlaceholder, settings.ExecutableName);

        var sourcePathHash = CalculateHash(sourceExePath);
        var destinationPathHash = CalculateHash(destinationExePath);

        // Source and destination differ only in company, executable-path hash and version; the
        // executable name and file name are shared.
        var sourceUserSettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), settings.SourceCompany, $"{settings.ExecutableName}_Url_{sourcePathHash}", settings.SourceVersion, settings.FileName);
        var destinationUserSettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), settings.DestinationCompany, $"{settings.ExecutableName}_Url_{destinationPathHash}", settings.DestinationVersion, settings.FileName);

        if (File.Exists(sourceUserSettingsFile))
        {
            this.SourceUserSettingsFilePath = sourceUserSettingsFile;

            _logger.LogInformation("Source user settings file detected: " + this.SourceUserSettingsFilePath);
        }

        if (File.Exists(destinationUserSettingsFile))
        {
            this.TargetUserSettingsFilePath = destinationUserSettingsFile;

            _logger.LogInformation("Target user settings file detected: " + this.TargetUserSettingsFilePath);
        }
        else
        {
            // Create an empty file for destination user settings file
            var destFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), settings.DestinationCompany, $"{settings.ExecutableName}_Url_{destinationPathHash}", settings.DestinationVersion);

            if (Directory.Exists(destFolder) == false)
            {
                Directory.CreateDirectory(destFolder);
            }

            // File.Create opens a stream; disposing it at once releases the handle so other code
            // can later open the empty file.
            File.Create(destinationUserSettingsFile).Dispose();

            this.TargetUserSettingsFilePath = destinationUserSettingsFile;

            _logger.LogInformation("Empty target user settings file created: " + this.TargetUserSettingsFilePath);
        }
    }

    /// <summary>
    /// Exactly 32 symbols, so any 5-bit value from 0 to 31 indexes it.
    /// </summary>
    private static readonly char[] s_Base32Char = {
        'a', 'b', 'c', 'd', 'e', 'f', 'g', 'h',
        'i', 'j', 'k', 'l', 'm', 'n', 'o', 'p',
        'q', 'r', 's', 't', 'u', 'v', 'w', 'x',
        'y', 'z', '0', '1', '2', '3', '4', '5' };

    private static string CalculateHash(string path)
    {
        // The prefix and upper-casing are part of the hashed text, so paths differing only in
        // letter case give the same hash.
        path = "file:///" + path;
        path = path.ToUpperInvariant();

        var fullPathBytes = new MemoryStream();

        // The hash covers BinaryFormatter's serialized form of the string, framing bytes included,
        // not the bare characters.
        new BinaryFormatter().Serialize(fullPathBytes, path);

        // Rewinds the stream; without this ComputeHash would read from the end and hash no bytes.
        fullPathBytes.Position = 0;

        var sha1 = new SHA1CryptoServiceProvider();

        return ToBase32StringSuitableForDirName(sha1.ComputeHash(fullPathBytes));
    }

    /// <summary>
    /// Encodes bytes five at a time into eight characters: five from the low 5 bits of each byte,
    /// three built from their upper bits. A 20-byte SHA-1 digest gives 4 groups, which is 32
    /// characters. A short last group is padded with zero bytes, and because the loop tests at the
    /// end, an empty buffer still yields one group.
    /// </summary>
    private static string ToBase32StringSuitableForDirName(byte[] buff)
    {
        var sb = new StringBuilder();
        var b0_ix = 0;
        var len = buff.Length;

        do
        {
            var b0 = b0_ix < len ? buff[b0_ix++] : (byte) 0;
            var b1 = b0_ix < len ? buff[b0_ix++] : (byte) 0;
            var b2 = b0_ix < len ? buff[b0_ix++] : (byte) 0;
            var b3 = b0_ix < len ? buff[b0_ix++] : (byte) 0;
            var b4 = b0_ix < len ? buff[b0_ix++] : (byte) 0;

            sb.Append(s_Base32Char[b0 & 0x1f]);
            sb.Append(s_Base32Char[b1 & 0x1f]);
            sb.Append(s_Base32Char[b2 & 0x1f]);
            sb.Append(s_Base32Char[b3 & 0x1f]);
            sb.Append(s_Base32Char[b4 & 0x1f]);

            // upper 3 bits of each of the first 5 bytes.
            var c = (b0 & (32 + 64 + 128)) >> 5;
            // Bits 5 and 6 of b3 shift into bits 3 and 4, beside b0's top three bits in bits 0 to
            // 2, making one 5-bit index. For example, b0 = 0xE0 and b3 = 0x60 give 7 | 24 = 31.
            c |= ((b3 & (32 + 64)) >> 2);
            sb.Append(s_Base32Char[c]);

            c = (b1 & (32 + 64 + 128)) >> 5;
            c |= ((b4 & (32 + 64)) >> 2);
            sb.Append(s_Base32Char[c]);

            // The last character takes b2's top three bits and puts bit 7 of b3 and of b4 in bits
            // 3 and 4, so every bit of the five bytes is used exactly once.
            c = ((b2 & (32 + 64 + 128)) >> 5);
            if ((b3 & 128) != 0)
            {
                c |= 8;
            }
            if ((b4 & 128) != 0)
            {
                c |= 16;
            }

            sb.Append(s_Base32Char[c]);
        }
        while (b0_ix < len);

        return sb.ToString();
    }
}
