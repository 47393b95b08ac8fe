/*
 * Exercises UETDSService against a local UETDS service that start.sh launches: declaring a trip,
 * adding loads to it, cancelling it, and the two kinds of refusal. A static Lazy runs the script
 * the first time a test instance is built, and every constructor asserts that it succeeded, so a
 * failed start fails each test. Success is ResultCode 0 and server refusals are non-zero. Refusals
 * by the service's own validators carry a null ResultCode and a message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TelneRen.Concrete;
using TelneRen.Concrete.Enums;
using Xunit;

namespace TelneRen.Tests;

/// <summary>
/// UETDSService against the UETDS stand-in (stubs/Uetds), which the tests start when it is not
/// running. Its account is in stubs/Uetds/uetds.conf.
/// </summary>
public class UETDSServiceTests
{
    /// <summary>
    /// Lazy&lt;bool&gt; is thread-safe by default, so the script runs once even when test instances
    /// are created concurrently. An exception thrown by StartStandIn is cached and rethrown for
    /// every later test.
    /// </summary>
    private static readonly Lazy<bool> _standIn = new Lazy<bool>(StartStandIn);
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own UETDSService.
    /// </summary>
    private readonly UETDSService _service = new UETDSService();

    public UETDSServiceTests()
    {
        Assert.True(_standIn.Value);
    }

    private static bool StartStandIn()
    {
        var folder = new FileInfo(typeof(UETDSServiceTests).Assembly.Location).Directory;
        // Walks up from the test assembly's folder until it reaches a folder that holds
        // stubs/Uetds/start.sh.
        while (!File.Exists(Path.Combine(folder.FullName, "stubs", "Uetds", "start.sh")))
            folder = folder.Parent;
        using var start = Process.Start(new ProcessStartInfo("bash", Path.Combine(folder.FullName, "stubs", "Uetds", "start.sh")) { UseShellExecute = false });
        // Waits up to 180000 ms (three minutes). The start only counts when the script exits
        // within that time with code 0.
        return start.WaitForExit(180000) && start.ExitCode == 0;
    }

    /// <summary>
    /// A new GUID per call gives every declaration a distinct FirmExpeditionNumber, which the first
    /// test expects back unchanged.
    /// </summary>
    private static UETDSExpedition Trip(string plate = "34ABC123") => new UETDSExpedition
    {
        Plate1 = plate, Plate2 = "", Driver1IdentityNumber = "11111111110", Driver2IdentityNumber = "",
        StartedDate = "15/12/2026", StartedTime = "08:00", FinishedDate = "16/12/2026", FinishedTime = "18:30",
        FirmExpeditionNumber = Guid.NewGuid().ToString()
    };

    /// <summary>
    /// All fields hold fixed values that pass validation, so a test can break one of them, for
    /// example LoadingCityCode = 0, to reach a single validator.
    /// </summary>
    private static UETDSFreight Freight(string receiver, TransportationTypeCode type) => new UETDSFreight
    {
        TransportationTypeCode = type, SenderName = "Sender AS", ReceiverName = receiver,
        LoadingCountryCode = "TR", LoadingCityCode = 34, LoadingDistrictCode = 1183,
        UnloadingCountryCode = "TR", UnloadingCityCode = 6, UnloadingDistrictCode = 1130,
        LoadingDate = "15/12/2026", LoadingTime = "09:00", UnloadingDate = "16/12/2026", UnloadingTime = "17:00",
        FreightType = (FreightType)2, FreightQuantityUnit = FreightQuantityUnit.Kg, FreightQuantity = "1250.5", ExamptionType = ""
    };

    [Fact]
    public void Trip_is_declared_gets_two_loads_and_is_cancelled()
    {
        var credentials = _service.CreateUETDSCredentials("999999", "999999test");
        var trip = Trip();

        var added = _service.AddNewUETDSExpedition(credentials, trip);
        Assert.Equal(0, added.ResultCode);
        // A declared trip gets a positive ExpeditionId, which the load and cancel calls need.
        Assert.True(added.ExpeditionId > 0);
        Assert.Equal(trip.FirmExpeditionNumber, added.FirmExpeditionNumber);

        var loads = _service.AddNewUETDSExpeditionFreight(credentials, added.ExpeditionId,
            new List<UETDSFreight> { Freight("Receiver A", TransportationTypeCode.All), Freight("Receiver B", TransportationTypeCode.Part) });
        Assert.Equal(0, loads.ResultCode);
        // Loads are numbered from 1 in list order, and each receives its own FreightId.
        Assert.Equal(new[] { 1, 2 }, loads.UETDSFreightResults.Select(x => x.OrderNumber));
        Assert.All(loads.UETDSFreightResults, x => { Assert.Equal(0, x.ResultCode); Assert.True(x.FreightId > 0); });
        Assert.NotEqual(loads.UETDSFreightResults[0].FreightId, loads.UETDSFreightResults[1].FreightId);

        // RejectExpedition cancels the trip with reason "1". ServisTesti then returns the
        // service's test message.
        Assert.Equal(0, _service.RejectExpedition(credentials, added.ExpeditionId, "1").ResultCode);
        Assert.Equal("Test mesajı", _service.ServisTesti(credentials));
    }

    [Fact]
    public void Validators_refuse_without_calling_the_service()
    {
        var credentials = _service.CreateUETDSCredentials("999999", "999999test");

        var noPlate = _service.AddNewUETDSExpedition(credentials, Trip(plate: ""));
        // A null ResultCode marks a validator refusal, which happens before any request; the
        // message names the failing field.
        Assert.Null(noPlate.ResultCode);
        Assert.Equal("Plate 1 cannot be null or empty.", noPlate.ResultMessage);

        var noCredentials = _service.AddNewUETDSExpedition(new UETDSCredentials(), Trip());
        Assert.Null(noCredentials.ResultCode);
        // Every failing check is reported, joined by ", " into one message. A blank password makes
        // CreateUETDSCredentials return null.
        Assert.Equal("Username cannot be null or empty., Password cannot be null or empty.", noCredentials.ResultMessage);
        Assert.Null(_service.CreateUETDSCredentials("999999", " "));

        var noReason = _service.RejectExpedition(credentials, 1, " ");
        Assert.Null(noReason.ResultCode);

        var badFreight = Freight("Receiver A", TransportationTypeCode.All);
        badFreight.LoadingCityCode = 0;
        // A valid load followed by an invalid one: the whole list is refused, and no per-load
        // result is returned.
        var refusedFreight = _service.AddNewUETDSExpeditionFreight(credentials, 1, new List<UETDSFreight> { Freight("Receiver B", TransportationTypeCode.All), badFreight });
        Assert.Null(refusedFreight.ResultCode);
        Assert.Equal("Loading city code cannot be negative", refusedFreight.ResultMessage);
        Assert.Empty(refusedFreight.UETDSFreightResults);
    }

    [Fact]
    public void Server_refuses_wrong_credentials_with_one_result_per_load()
    {
        var wrong = new UETDSCredentials { Username = "999999", Password = "wrong" };
        // The server refuses wrong credentials with ResultCode 1, whether they are built directly
        // or through CreateUETDSCredentials.
        Assert.Equal(1, _service.AddNewUETDSExpedition(wrong, Trip()).ResultCode);

        var credentials = _service.CreateUETDSCredentials("999999", "999999test");
        Assert.Equal(1, _service.AddNewUETDSExpedition(_service.CreateUETDSCredentials("999999", "wrong"), Trip()).ResultCode);
        long tripId = _service.AddNewUETDSExpedition(credentials, Trip()).ExpeditionId;
        Assert.True(tripId > 0);

        var loads = _service.AddNewUETDSExpeditionFreight(wrong, tripId,
            new List<UETDSFreight> { Freight("Receiver A", TransportationTypeCode.All), Freight("Receiver B", TransportationTypeCode.All) });
        // Even when refused, every load gets its own result with ResultCode 1 and FreightId 0.
        Assert.Equal(1, loads.ResultCode);
        Assert.Equal(new[] { 1, 1 }, loads.UETDSFreightResults.Select(x => x.ResultCode.Value));
        Assert.All(loads.UETDSFreightResults, x => Assert.Equal(0, x.FreightId));
        Assert.Equal(1, _service.RejectExpedition(wrong, tripId, "1").ResultCode);

        var noLoads = _service.AddNewUETDSExpeditionFreight(credentials, tripId, new List<UETDSFreight>());
        // An empty list reaches the server, since ResultCode is not null, and is answered with
        // code 2 and the server's own message.
        Assert.Equal(2, noLoads.ResultCode);
        Assert.Equal("No loads were sent.", noLoads.ResultMessage);
    }
}
