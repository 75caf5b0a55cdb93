using System;

using Solrovan.Plugins;
using Solrovan.Sys;

namespace Solrovan.Events {
    /// <summary>
    /// "Event" is a message which is beeing sent to IEventEndPoint instances.
    /// To know more about IEventEndPoint read description.
    /// </summary>
    public interface IEvent: Solrovan.IValueContainer, ICloneable {
        string Type { get; set; }
        string Receiver { get; set; }
        string Sender { get; set; }
    }

    /// <summary>
    /// "Event EndPoint is an element which can receive(Accept) IEvent instances and return IEvent instances.
    /// </summary>
    public interface IEventEndPoint {
        String EventEndPointName { get; }
        /// <summary>
        /// The endpoint reports first whether it takes an event; OnEvent may then return a reply
        /// event.
        /// </summary>
        bool OnAcceptEvent(IEvent evt);
        IEvent OnEvent(IEvent incoming);
    }
    public interface IEventServerConnection  {
        bool Connected { get; }
        
        /// <summary>
        /// The overload with host_name subscribes on a particular host; the other one takes no host
        /// name.
        /// </summary>
        void Subscribe(String type, String receiver, String sender);
        void Subscribe(String type, String receiver, String sender, String host_name);
        void UnSubscribe();
        void Disconnect();
    }

}
