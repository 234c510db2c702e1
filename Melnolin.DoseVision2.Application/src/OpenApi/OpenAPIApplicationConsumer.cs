namespace Melnolin.DoseVision2.Application.OpenApi
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.8.0 (NJsonSchema v11.0.1.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum ImportanceLevel
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Urgent")]
        Urgent = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"High")]
        High = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"Medium")]
        Medium = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"Low")]
        Low = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"None")]
        None = 4,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.8.0 (NJsonSchema v11.0.1.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Industry
    {
        [System.Runtime.Serialization.EnumMember(Value = @"OilGasChemical")]
        OilGasChemical = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"DefenceSecurityEms")]
        DefenceSecurityEms = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"NdtIndustrial")]
        NdtIndustrial = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"MedicalLiveSciences")]
        MedicalLiveSciences = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"Nuclear")]
        Nuclear = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"RadiationProtection")]
        RadiationProtection = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"Other")]
        Other = 6,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.8.0 (NJsonSchema v11.0.1.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Region
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Africa")]
        Africa = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"Asia")]
        Asia = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"Australasia")]
        Australasia = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"Caspian")]
        Caspian = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"Europe")]
        Europe = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"MiddleEast")]
        MiddleEast = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"NorthAmerica")]
        NorthAmerica = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"SouthAmerica")]
        SouthAmerica = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"UKAndIreland")]
        UKAndIreland = 8,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.8.0 (NJsonSchema v11.0.1.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum TimePeriod
    {
        [System.Runtime.Serialization.EnumMember(Value = @"NoRange")]
        NoRange = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"CurrentDay")]
        CurrentDay = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"Rolling30Days")]
        Rolling30Days = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"RollingYear")]
        RollingYear = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"CalendarMonth")]
        CalendarMonth = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"CalendarQuarter")]
        CalendarQuarter = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"CalendarYear")]
        CalendarYear = 6,
    }
}
