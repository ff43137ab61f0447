/*
 * Builds a model as a fixed sequence of overridable steps run by CreateModel. First it
 * instantiates the item type, then wraps it in a root item property whose property type carries an
 * item-property serializer. Next it obtains a persistence object and has that serializer create
 * the model value, which it then loads. Each later step reads the serializer back from the
 * property type that CreateModelProperty configured, so the steps only work in this order. The
 * base class supplies neither a native type nor a persistence object, so a subclass provides them.
 */
using System;
using System.Reflection;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Cafe.Model
{
    public class ModelCreator
    {
        private string modelPropertyId;
        private string modelPropertyName;

        /// <summary>
        /// Both fields are assigned by CreateModel, and each call replaces them.
        /// </summary>
        private IModelItemTypeInternal modelType;
        private IModel model;

        public ModelCreator(string modelPropertyId, string modelPropertyName)
        {
            this.modelPropertyId = modelPropertyId;
            this.modelPropertyName = modelPropertyName;
        }

        protected string ModelPropertyId
        {
            get
            {
                return modelPropertyId;
            }
        }

        protected string ModelPropertyName
        {
            get
            {
                return modelPropertyName;
            }
        }

        /// <summary>
        /// Supplies the type whose public parameterless constructor CreateModelType invokes. The
        /// base returns null, so a subclass overrides this property or CreateModelType itself.
        /// </summary>
        protected virtual Type ModelTypeNativeType
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Passed as the third constructor argument of the root ModelItemProperty in
        /// CreateModelProperty; the base value is false.
        /// </summary>
        protected virtual bool NeverCommitted
        {
            get
            {
                return false;
            }
        }

        public IModel CreateModel()
        {
            // The later steps use the result: CreateModelProperty reads the type's ItemSerializer,
            // and the model value is created through that serializer.
            modelType = CreateModelType(ModelTypeNativeType);
            IModelItemPropertyInternal modelProperty = CreateModelProperty(modelType);
            PersistenceObject persistenceObject = CreatePersistanceObject(modelProperty);
            model = CreateModel(modelProperty, persistenceObject);
            LoadModel(modelProperty, model);

            return model;
        }

        protected virtual IModelItemTypeInternal CreateModelType(Type modelTypeNativeType)
        {
            Type[] parameterTypes = new Type[0];
            // An empty parameter-type array selects the public parameterless constructor.
            // GetConstructor returns null when no such constructor exists.
            ConstructorInfo dataModelCreatorConstructor = modelTypeNativeType.GetConstructor(parameterTypes);
            object[] parameters = new object[0];
            // The "as" cast yields null if the constructed object does not implement
            // IModelItemTypeInternal.
            return dataModelCreatorConstructor.Invoke(parameters) as IModelItemTypeInternal;
        }

        protected virtual IModelItemPropertyInternal CreateModelProperty(IModelItemTypeInternal modelType)
        {
            // The root property type is file-persisted, and it holds its values
            // as ModelItemProperty with the given item type.
            IModelPropertyTypeInternal modelPropertyType = new ModelItemPropertyType(modelPropertyId, DataType.ModelItem, PersistenceMode.Persistent, typeof(ModelItemProperty), modelType);
            // Combines the property name with the item type's own ItemSerializer, so items under
            // the root property are serialized by that item serializer.
            ModelItemPropertySerializer propertySerializer = new ModelItemPropertySerializer(modelPropertyType, modelPropertyName, null, modelType.ItemSerializer);
            // CreateModel and LoadModel later read the serializer back from this property type, so
            // it must be set before they run.
            modelPropertyType.PropertySerializer = propertySerializer;
            IModelItemPropertyInternal modelItemProperty = new ModelItemProperty(modelPropertyType, null, NeverCommitted);
            return modelItemProperty;
        }

        /// <summary>
        /// The base returns null, and that null is what CreateModel passes to the serializer's
        /// Create.
        /// </summary>
        protected virtual PersistenceObject CreatePersistanceObject(IModelItemPropertyInternal modelProperty)
        {
            return null;
        }

        protected virtual IModel CreateModel(IModelItemPropertyInternal modelProperty, PersistenceObject persistenceObject)
        {
            IModelPropertyTypeInternal modelPropertyType = modelProperty.PropertyType as IModelPropertyTypeInternal;
            IModelItemPropertySerializerInternal propertySerializer = modelPropertyType.PropertySerializer as IModelItemPropertySerializerInternal;
            // After Create, the model is read from the property's ValueInternal.
            propertySerializer.Create(modelProperty, persistenceObject);
            // The property type keeps a reference to the same model that is returned. If
            // ValueInternal is not an IModel, both are null.
            modelPropertyType.Model = ((IModelPropertyInternal)modelProperty).ValueInternal as IModel;
            return ((IModelPropertyInternal)modelProperty).ValueInternal as IModel;
        }

        protected virtual void LoadModel(IModelItemPropertyInternal modelProperty, IModel model)
        {
            IModelPropertyTypeInternal modelPropertyType = modelProperty.PropertyType as IModelPropertyTypeInternal;
            IModelItemPropertySerializerInternal propertySerializer = modelPropertyType.PropertySerializer as IModelItemPropertySerializerInternal;
            ((IModelPropertySerializerInternal)propertySerializer).Load(modelProperty);
        }
    }
}
