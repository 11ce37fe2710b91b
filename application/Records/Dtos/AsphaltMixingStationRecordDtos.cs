namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

/// <summary>What closing an alarm record writes to it.</summary>
public class CloseAsphaltMixingStationRecordDto
{
    public bool IsClosed { get; set; }

    public Guid? CloserId { get; set; }

    public string CloserName { get; set; }

    public DateTime CloseTime { get; set; }

    public string Reason { get; set; }

    public string TreatmentMethod { get; set; }

    public string Result { get; set; }
}

public class AsphaltMixingStationRecordDto : CloseAsphaltMixingStationRecordDto
{
    public Guid Id { get; set; }

    public Guid ClientId { get; set; }

    public string ClientName { get; set; }

    public DateTime ProductionDate { get; set; }

    /// <summary>The batch weight.</summary>
    public double EachQty { get; set; }

    public double AsphaltContent { get; set; }

    public double Temperature { get; set; }

    public bool IsAlarm { get; set; }
}

/// <summary>Both filters are optional.</summary>
public class GetAsphaltMixingStationRecordListDto
{
    public Guid? ClientId { get; set; }

    public bool? IsAlarm { get; set; }
}

/// <summary>One material row of a record, with the record's date and batch weight.</summary>
public class AsphaltMixingStationDetailDto
{
    public Guid Id { get; set; }

    public Guid RecordId { get; set; }

    public string Name { get; set; }

    public double Qty { get; set; }

    public DateTime ProductionDate { get; set; }

    public double EachQty { get; set; }
}

/// <summary>An empty ClientId stands for all units; both times are inclusive.</summary>
public class GetAsphaltMixingStationDetailReportDto
{
    public Guid ClientId { get; set; }

    public DateTime StartTime { get; set; }

    public DateTime EndTime { get; set; }
}
