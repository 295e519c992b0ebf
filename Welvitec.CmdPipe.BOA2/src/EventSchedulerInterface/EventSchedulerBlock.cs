/*
 * Describes the event-scheduler block type: which attribute IDs it exposes and the value class
 * each carries, and which service IDs it accepts along with their parameter names and classes.
 */
namespace Welvitec.CmdPipe.BOA2.EventSchedulerInterface;

public class EventSchedulerBlock : Block {
    public override ClassCode.DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.EVENT_SCHEDULER;

    /// <summary>
    /// Each dictionary key repeats the ID passed to its AttributeInformation, so both must change
    /// together. The value classes include the ScheduledEvent and SchedulablePreset records of this
    /// namespace.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation > {
        { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
        { 32769, new AttributeInformation(32769, "k_event", typeof(ScheduledEvent), 0, true, true, false) },
        { 32770, new AttributeInformation(32770, "k_eventRange", typeof(ListAttribute<ScheduledEvent>), 0, true, false, false) },
        { 32771, new AttributeInformation(32771, "k_allEvents", typeof(ListAttribute<ScheduledEvent>), 0, true, false, false) },
        { 32772, new AttributeInformation(32772, "k_schedulablePresets", typeof(ListAttribute<SchedulablePreset>), 0, true, true, false) },
        { 32773, new AttributeInformation(32773, "k_briefEvents", typeof(ListAttribute<BriefEvent>), 0, true, false, false) }
    };

    /// <summary>
    /// Parameters are listed in order. In each service that has one, the parameter named value is
    /// the only one flagged true. k_testEvent pairs an id and two Date bounds with a list of
    /// EventOccurrence records.
    /// </summary>
    public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation > {
        { 4097, new ServiceInformation(4097, "k_addEvent", new List<ServiceParameters>() { new ServiceParameters("newEvent", typeof(ScheduledEvent), false), new ServiceParameters("value", typeof(UInt32Attribute), true) }) },
        { 4098, new ServiceInformation(4098, "k_removeEvent", new List<ServiceParameters>() { new ServiceParameters("id", typeof(UInt32Attribute), false) }) },
        { 4099, new ServiceInformation(4099, "k_testEvent", new List<ServiceParameters>() { new ServiceParameters("id", typeof(UInt32Attribute), false), new ServiceParameters("startDate", typeof(Date), false), new ServiceParameters("stopDate", typeof(Date), false), new ServiceParameters("value", typeof(ListAttribute<EventOccurrence>), true) }) },
        { 4100, new ServiceInformation(4100, "k_enableEvent", new List<ServiceParameters>() { new ServiceParameters("id", typeof(UInt32Attribute), false), new ServiceParameters("enable", typeof(BoolAttribute), false) }) }
    };
}
