// Working replacement for the parts of Zenject that the project uses: [Inject] fields (with Id), a
// DiContainer with the binding calls of the installer, MonoInstaller and IInitializable.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    [AttributeUsage(AttributeTargets.Field)]
    public class InjectAttribute : Attribute
    {
        public object Id;
    }

    public interface IInitializable
    {
        void Initialize();
    }

    public abstract class MonoInstaller : MonoBehaviour
    {
        [Inject]
        protected DiContainer Container;

        public abstract void InstallBindings();
    }

    public class Binding
    {
        internal Type concreteType;
        internal object id;
        internal object instance;
        private bool _single;

        internal Binding(Type type)
        {
            concreteType = type;
        }

        public Binding WithId(object id)
        {
            this.id = id;
            return this;
        }

        public Binding To<TConcrete>()
        {
            concreteType = typeof(TConcrete);
            return this;
        }

        public Binding FromInstance(object instance)
        {
            this.instance = instance;
            return this;
        }

        public Binding AsSingle()
        {
            _single = true;
            return this;
        }

        public Binding AsTransient()
        {
            _single = false;
            return this;
        }

        internal object Resolve(DiContainer container)
        {
            if (instance != null)
                return instance;
            // Needs a public parameterless constructor and fills only [Inject] fields afterwards;
            // Zenject also passes bindings into constructor parameters.
            object created = Activator.CreateInstance(concreteType);
            container.Inject(created);
            if (_single)
                instance = created;
            return created;
        }
    }

    public class DiContainer
    {
        private readonly Dictionary<Type, List<Binding>> _bindings = new Dictionary<Type, List<Binding>>();

        public DiContainer()
        {
            Bind<DiContainer>().FromInstance(this);
        }

        public Binding Bind<TContract>()
        {
            var binding = new Binding(typeof(TContract));
            if (!_bindings.TryGetValue(typeof(TContract), out var list))
                _bindings[typeof(TContract)] = list = new List<Binding>();
            list.Add(binding);
            return binding;
        }

        public T Resolve<T>()
        {
            return (T)Resolve(typeof(T), null);
        }

        public T ResolveId<T>(object id)
        {
            return (T)Resolve(typeof(T), id);
        }

        private object Resolve(Type type, object id)
        {
            if (_bindings.TryGetValue(type, out var list))
            {
                // With several bindings of the same type and id, the first one bound wins here,
                // where Zenject throws for an ambiguous single resolve.
                var binding = list.Find(b => Equals(b.id, id));
                if (binding != null)
                    return binding.Resolve(this);
            }
            throw new InvalidOperationException("Unable to resolve " + type + (id == null ? "" : " with id " + id));
        }

        /// <summary>Fills the [Inject] fields of the object, private and protected ones too.</summary>
        public void Inject(object injectable)
        {
            // Only fields are filled; Zenject also injects [Inject] properties and methods.
            for (var type = injectable.GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var inject = field.GetCustomAttribute<InjectAttribute>();
                    if (inject != null)
                        field.SetValue(injectable, Resolve(field.FieldType, inject.Id));
                }
            }
        }

        /// <summary>Injects every component of the object and of its children.</summary>
        public void InjectGameObject(GameObject gameObject)
        {
            foreach (var component in gameObject.GetComponents<Component>())
                Inject(component);
            for (int i = 0; i < gameObject.transform.childCount; i++)
                InjectGameObject(gameObject.transform.GetChild(i).gameObject);
        }
    }
}
