using Welvitec.CmdPipe.BOA2.ClassCode;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.TICommon;
using Welvitec.CmdPipe.BOA2.TIControlStatusInterface;

namespace Welvitec.CmdPipe.BOA2.TIControlStatusInterface
    {
    /// <summary>
    /// Describes the telephone interface control/status block by its type, its attribute table and
    /// its service table.
    /// </summary>
    public class TIControlStatusBlock : Block {
      public override DSPBlockType BlockType { get; } = DSPBlockType.TI_CONTROLSTATUS;
      /// <summary>
      /// Each dictionary key repeats the clientIndex of its entry, and the two must stay equal for
      /// lookups to match. The attribute indices run contiguously from 32768. The alwaysSerialize
      /// entries are mostly live line and call status, such as voltages, tone detection and hook
      /// state. The writable configuration entries leave it false.
      /// </summary>
      public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
      {
        {32768, new AttributeInformation(/*clientIndex*/ 32768, /*attributeName*/"k_config", /*attributeType*/typeof(Configuration), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32769, new AttributeInformation(/*clientIndex*/ 32769, /*attributeName*/"k_numChannels", /*attributeType*/typeof(UInt32Attribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/false )},
        {32770, new AttributeInformation(/*clientIndex*/ 32770, /*attributeName*/"k_autoAnswerRingCount", /*attributeType*/typeof(EnumAttribute<AutoAnswerCount>), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32771, new AttributeInformation(/*clientIndex*/ 32771, /*attributeName*/"k_autoDisconnect", /*attributeType*/typeof(EnumAttribute<AutoDisconnectType>), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32772, new AttributeInformation(/*clientIndex*/ 32772, /*attributeName*/"k_autoAnswer", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32773, new AttributeInformation(/*clientIndex*/ 32773, /*attributeName*/"k_waitForDialTone", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32774, new AttributeInformation(/*clientIndex*/ 32774, /*attributeName*/"k_daa", /*attributeType*/typeof(ByteAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32775, new AttributeInformation(/*clientIndex*/ 32775, /*attributeName*/"k_cid", /*attributeType*/typeof(StringAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/false )},
        {32776, new AttributeInformation(/*clientIndex*/ 32776, /*attributeName*/"k_cidUser", /*attributeType*/typeof(StringAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/false )},
        {32777, new AttributeInformation(/*clientIndex*/ 32777, /*attributeName*/"k_hookFlash", /*attributeType*/typeof(Int32Attribute), /*channelCount*/0, /*clientWriteAllowed*/false, /*indexable*/true, /*alwaysSerialize*/false )},
        {32778, new AttributeInformation(/*clientIndex*/ 32778, /*attributeName*/"k_localDtmfToneLevel", /*attributeType*/typeof(FloatAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32779, new AttributeInformation(/*clientIndex*/ 32779, /*attributeName*/"k_dialToneLevel", /*attributeType*/typeof(FloatAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32780, new AttributeInformation(/*clientIndex*/ 32780, /*attributeName*/"k_lastNum", /*attributeType*/typeof(StringAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32781, new AttributeInformation(/*clientIndex*/ 32781, /*attributeName*/"k_lineVoltage", /*attributeType*/typeof(Int32Attribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32782, new AttributeInformation(/*clientIndex*/ 32782, /*attributeName*/"k_loopCurrent", /*attributeType*/typeof(Int32Attribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32783, new AttributeInformation(/*clientIndex*/ 32783, /*attributeName*/"k_faultCondition", /*attributeType*/typeof(EnumAttribute<FaultConditionType>), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32784, new AttributeInformation(/*clientIndex*/ 32784, /*attributeName*/"k_callState", /*attributeType*/typeof(TINotification), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32785, new AttributeInformation(/*clientIndex*/ 32785, /*attributeName*/"k_hookState", /*attributeType*/typeof(EnumAttribute<HookStateType>), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/true )},
        {32786, new AttributeInformation(/*clientIndex*/ 32786, /*attributeName*/"k_ringing", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32787, new AttributeInformation(/*clientIndex*/ 32787, /*attributeName*/"k_dialing", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32788, new AttributeInformation(/*clientIndex*/ 32788, /*attributeName*/"k_dialToneDetected", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32789, new AttributeInformation(/*clientIndex*/ 32789, /*attributeName*/"k_busyToneDetected", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32790, new AttributeInformation(/*clientIndex*/ 32790, /*attributeName*/"k_ringBackToneDetected", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32791, new AttributeInformation(/*clientIndex*/ 32791, /*attributeName*/"k_lineInUse", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32792, new AttributeInformation(/*clientIndex*/ 32792, /*attributeName*/"k_lineIntrusion", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32793, new AttributeInformation(/*clientIndex*/ 32793, /*attributeName*/"k_lineFault", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32794, new AttributeInformation(/*clientIndex*/ 32794, /*attributeName*/"k_lineReady", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32795, new AttributeInformation(/*clientIndex*/ 32795, /*attributeName*/"k_localDtmfToneLevelPercent", /*attributeType*/typeof(FloatAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32796, new AttributeInformation(/*clientIndex*/ 32796, /*attributeName*/"k_dialToneLevelPercent", /*attributeType*/typeof(FloatAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32797, new AttributeInformation(/*clientIndex*/ 32797, /*attributeName*/"k_lastNumInternal", /*attributeType*/typeof(StringAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32798, new AttributeInformation(/*clientIndex*/ 32798, /*attributeName*/"k_callStateInternal", /*attributeType*/typeof(TINotification), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/true )},
        {32799, new AttributeInformation(/*clientIndex*/ 32799, /*attributeName*/"k_useRedial", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32800, new AttributeInformation(/*clientIndex*/ 32800, /*attributeName*/"k_hookFlashDuration", /*attributeType*/typeof(UInt32Attribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32801, new AttributeInformation(/*clientIndex*/ 32801, /*attributeName*/"k_callerIdEnable", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/false )},
        {32802, new AttributeInformation(/*clientIndex*/ 32802, /*attributeName*/"k_lineLabelInternal", /*attributeType*/typeof(StringAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/false )},
        {32803, new AttributeInformation(/*clientIndex*/ 32803, /*attributeName*/"k_autoAnswerInternal", /*attributeType*/typeof(BoolAttribute), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/true, /*alwaysSerialize*/true )},
        {32804, new AttributeInformation(/*clientIndex*/ 32804, /*attributeName*/"k_country", /*attributeType*/typeof(EnumAttribute<CountryCode>), /*channelCount*/0, /*clientWriteAllowed*/false, /*indexable*/true, /*alwaysSerialize*/false )},
        {32805, new AttributeInformation(/*clientIndex*/ 32805, /*attributeName*/"k_configInternal", /*attributeType*/typeof(Configuration), /*channelCount*/0, /*clientWriteAllowed*/true, /*indexable*/false, /*alwaysSerialize*/false )},
      };

      /// <summary>
      /// Service indices run contiguously from 4097. Each public service, such as redial, end,
      /// flash, dial, dtmf and answer, has a matching *Internal service with the same parameter
      /// list.
      /// </summary>
      public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
      {
        {4097, new ServiceInformation(/*serviceIndex*/4097, /*serviceName*/"k_redial",  new List<ServiceParameters>()
        {
        }  )},

        {4098, new ServiceInformation(/*serviceIndex*/4098, /*serviceName*/"k_end",  new List<ServiceParameters>()
        {
        }  )},

        {4099, new ServiceInformation(/*serviceIndex*/4099, /*serviceName*/"k_flash",  new List<ServiceParameters>()
        {
        }  )},

        {4100, new ServiceInformation(/*serviceIndex*/4100, /*serviceName*/"k_dial",  new List<ServiceParameters>()
        {
          new ServiceParameters("nDial", typeof(StringAttribute), false),
        }  )},

        {4101, new ServiceInformation(/*serviceIndex*/4101, /*serviceName*/"k_dtmf",  new List<ServiceParameters>()
        {
          new ServiceParameters("key", typeof(char), false),
        }  )},

        {4102, new ServiceInformation(/*serviceIndex*/4102, /*serviceName*/"k_answer",  new List<ServiceParameters>()
        {
        }  )},

        {4103, new ServiceInformation(/*serviceIndex*/4103, /*serviceName*/"k_test",  new List<ServiceParameters>()
        {
          new ServiceParameters("mode", typeof(UInt32Attribute), false),
        }  )},

        {4104, new ServiceInformation(/*serviceIndex*/4104, /*serviceName*/"k_testResult",  new List<ServiceParameters>()
        {
          new ServiceParameters("testIndex", typeof(UInt32Attribute), false),
          new ServiceParameters("pTestResult", typeof(UInt32Attribute), true),
        }  )},

        {4105, new ServiceInformation(/*serviceIndex*/4105, /*serviceName*/"k_suspend",  new List<ServiceParameters>()
        {
          new ServiceParameters("bValue", typeof(BoolAttribute), false),
        }  )},

        {4106, new ServiceInformation(/*serviceIndex*/4106, /*serviceName*/"k_redialInternal",  new List<ServiceParameters>()
        {
        }  )},

        {4107, new ServiceInformation(/*serviceIndex*/4107, /*serviceName*/"k_endInternal",  new List<ServiceParameters>()
        {
        }  )},

        {4108, new ServiceInformation(/*serviceIndex*/4108, /*serviceName*/"k_flashInternal",  new List<ServiceParameters>()
        {
        }  )},

        {4109, new ServiceInformation(/*serviceIndex*/4109, /*serviceName*/"k_dialInternal",  new List<ServiceParameters>()
        {
          new ServiceParameters("nDial", typeof(StringAttribute), false),
        }  )},

        {4110, new ServiceInformation(/*serviceIndex*/4110, /*serviceName*/"k_dtmfInternal",  new List<ServiceParameters>()
        {
          new ServiceParameters("key", typeof(char), false),
        }  )},

        {4111, new ServiceInformation(/*serviceIndex*/4111, /*serviceName*/"k_answerInternal",  new List<ServiceParameters>()
        {
        }  )},

      };

      public TIControlStatusBlock() : base()
      {
      }
    }
}
