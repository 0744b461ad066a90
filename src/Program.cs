/*
 * Polls until Ctrl+C. Each pass copies every incoming fax into the folder its mapping picks,
 * deletes the source and logs the sender's address-book name. It then uploads every outgoing file
 * and files every returned result as a success or an error. Any exception ends that pass and is
 * logged, and the next pass starts after a five-second wait.
 */
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using TeldeDex.Data;
using TeldeDex.Data.Interfaces;

var jsonOptions = new JsonSerializerOptions();
using var loggerFactory = LoggerFactory.Create(builder => builder.AddConsole());
var logger = loggerFactory.CreateLogger("TeldeDex");

var awsSettings = new AwsSettingsJsonRepository(jsonOptions);
var mappings = new MappingJsonRepository(jsonOptions);
IAmazonS3 client = new AmazonS3Client(
    new BasicAWSCredentials(awsSettings.AccessKey, awsSettings.SecretKey),
    RegionEndpoint.GetBySystemName(awsSettings.Region));
// The first argument, if given, is the path of the CSV address book; with no argument the
// in-memory book is used.
IAddressBookRepository addressBook = args.Length > 0 ? new AddressBookCsvRepository(args[0]) : new AddressBookMemoryRepository();
// A null or empty InboundFolder means faxes are read from the bucket.
IIncomingFileRepository incoming = string.IsNullOrEmpty(mappings.InboundFolder)
    ? new IncomingFileS3Repository(client, awsSettings)
    : new IncomingFileLocalRepository(mappings);
IOutgoingFileRepository outgoing = new OutgoingFilesystemRepository(
    mappings, awsSettings, client, jsonOptions, loggerFactory.CreateLogger<OutgoingFilesystemRepository>());

using var stop = new CancellationTokenSource();
// Setting e.Cancel keeps Ctrl+C from ending the process, so the current pass runs on and the loop
// stops at its next check.
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Cancel(); };

while (!stop.IsCancellationRequested)
{
    try
    {
        foreach (var file in await incoming.ListIncomingFilesAsync())
        {
            var mapping = await mappings.GetByToAsync(file);
            var target = Path.Combine(mapping.Path!, file.FileName);
            using (var source = await incoming.GetFileStreamAsync(file))
            using (var output = File.Create(target))
                await source.CopyToAsync(output);
            // The streams are closed before the delete, so a failed copy throws first and the fax
            // stays to be retried on the next pass.
            await incoming.DeleteFileAsync(file);
            // If no entry matches, the raw fax number is logged instead.
            var sender = addressBook.GetByFaxNumber(file.From!).FirstOrDefault()?.Name ?? file.From;
            logger.LogInformation("Received {File} from {Sender} into {Folder}", file.FileName, sender, mapping.Path);
        }

        foreach (var file in await outgoing.ListOutgoingFilesAsync())
        {
            await outgoing.UploadFileAsync(file);
            logger.LogInformation("Uploaded {Path}", file.Path);
        }

        foreach (var file in await outgoing.GetResultsAsync())
        {
            if (file.Result?.Error is null) await outgoing.SuccessFileAsync(file);
            else await outgoing.ErrorFileAsync(file);
            logger.LogInformation("Filed {Path} with status {Status}", file.Path, file.Result?.Status);
        }
    }
    catch (Exception ex)
    {
        logger.LogError(ex, "Pass failed; the next pass tries again");
    }

    // Cancelling the wait throws, and the exception is swallowed so the loop condition ends the
    // loop.
    try { await Task.Delay(TimeSpan.FromSeconds(5), stop.Token); }
    catch (OperationCanceledException) { }
}
