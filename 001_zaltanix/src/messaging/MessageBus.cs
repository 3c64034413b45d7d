/*
 * Declares a message bus type and its interface, both without members.
 */
namespace Zaltanix.Messaging
{
    public interface IMessageBus
    {
    }

    public class MessageBus : IMessageBus
    {
    }
}
