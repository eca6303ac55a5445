// Stand-in for the maker's IZ framework (IZ.Core.Data.Attributes.ApiTopic, EventMessage), which can't be had:
// mark a subscription's topic argument and the argument its published message id
// arrives in; kept for reflection only.
namespace IZ.Core.Data.Attributes;

[AttributeUsage(AttributeTargets.Parameter)]
public class ApiTopicAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Parameter)]
public class EventMessageAttribute : Attribute { }
