// Stand-in for Visual Studio's automation objects (EnvDTE): a proxy answers an EnvDTE interface
// by forwarding each call by name to a small plain class that holds only the members called.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace SmartStringResources.VisualStudio
{
    public abstract class Automation
    {
        private readonly Type[] _interfaces;

        /// <summary>
        /// The EnvDTE interfaces this object stands for, as a COM object may implement several.
        /// </summary>
        protected Automation(params Type[] interfaces)
        {
            _interfaces = interfaces;
        }

        /// <summary>
        /// This object as the first EnvDTE interface it stands for.
        /// </summary>
        public object Com => Proxy(_interfaces[0]);

        internal object Proxy(Type type)
        {
            return new AutomationProxy(this, type, _interfaces).GetTransparentProxy();
        }
    }

    internal class AutomationProxy : RealProxy, IRemotingTypeInfo
    {
        private readonly Automation _target;
        private readonly Type[] _interfaces;

        public AutomationProxy(Automation target, Type type, Type[] interfaces) : base(type)
        {
            _target = target;
            _interfaces = interfaces;
        }

        public string TypeName { get => GetProxiedType().FullName; set { } }

        public bool CanCastTo(Type fromType, object o)
        {
            return _interfaces.Any(fromType.IsAssignableFrom);
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = _target.GetType().GetMethod(call.MethodName, BindingFlags.Public | BindingFlags.Instance);
            if (method == null)
                return new ReturnMessage(new MissingMethodException(GetProxiedType().FullName, call.MethodName), call);

            try
            {
                var result = method.Invoke(_target, call.Args);
                var returnType = ((MethodInfo)call.MethodBase).ReturnType;
                if (result is Automation automation)
                    result = returnType.IsInterface ? automation.Proxy(returnType) : automation.Com;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException e)
            {
                return new ReturnMessage(e.InnerException, call);
            }
        }
    }
}
