using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Masters.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [DebuggerNonUserCode]
    public class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Masters.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string Additive_License
        {
            get
            {
                return ResourceManager.GetString("Additive_License", resourceCulture);
            }
        }

        public static Bitmap angle
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("angle", resourceCulture);
            }
        }

        public static string ApplyConfigurationFailed
        {
            get
            {
                return ResourceManager.GetString("ApplyConfigurationFailed", resourceCulture);
            }
        }

        public static Bitmap Arc_new
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("Arc_new", resourceCulture);
            }
        }

        public static Bitmap btnInfo_Image
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("btnInfo_Image", resourceCulture);
            }
        }

        public static string CenteringModel
        {
            get
            {
                return ResourceManager.GetString("CenteringModel", resourceCulture);
            }
        }

        public static string CenteringModelFailed
        {
            get
            {
                return ResourceManager.GetString("CenteringModelFailed", resourceCulture);
            }
        }

        public static string Clamp_Kind_Contact
        {
            get
            {
                return ResourceManager.GetString("Clamp_Kind_Contact", resourceCulture);
            }
        }

        public static string Clamp_Kind_Flexable
        {
            get
            {
                return ResourceManager.GetString("Clamp_Kind_Flexable", resourceCulture);
            }
        }

        public static string Clamp_Kind_Hard
        {
            get
            {
                return ResourceManager.GetString("Clamp_Kind_Hard", resourceCulture);
            }
        }

        public static string Clamp_kind_KindToStringUnrelatedExc
        {
            get
            {
                return ResourceManager.GetString("Clamp_kind_KindToStringUnrelatedExc", resourceCulture);
            }
        }

        public static string Clamp_Kind_Symmetric
        {
            get
            {
                return ResourceManager.GetString("Clamp_Kind_Symmetric", resourceCulture);
            }
        }

        public static string Clamp_kind_UnsupportedKindExc
        {
            get
            {
                return ResourceManager.GetString("Clamp_kind_UnsupportedKindExc", resourceCulture);
            }
        }

        public static string CmbKind_SelectedValueChanged_ВеличинаМм
        {
            get
            {
                return ResourceManager.GetString("CmbKind_SelectedValueChanged_ВеличинаМм", resourceCulture);
            }
        }

        public static string CmbKind_SelectedValueChanged_ВеличинаН
        {
            get
            {
                return ResourceManager.GetString("CmbKind_SelectedValueChanged_ВеличинаН", resourceCulture);
            }
        }

        public static string CmbKind_SelectedValueChanged_Перемещение
        {
            get
            {
                return ResourceManager.GetString("CmbKind_SelectedValueChanged_Перемещение", resourceCulture);
            }
        }

        public static string ConfigurationSaved
        {
            get
            {
                return ResourceManager.GetString("ConfigurationSaved", resourceCulture);
            }
        }

        public static Bitmap CreateGroup
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("CreateGroup", resourceCulture);
            }
        }

        public static string DataGridView_RowHeaderMouseClick_Упругое
        {
            get
            {
                return ResourceManager.GetString("DataGridView_RowHeaderMouseClick_Упругое", resourceCulture);
            }
        }

        public static Bitmap Delete
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("Delete", resourceCulture);
            }
        }

        public static string kindComboBox_SelectedIndexChanged_Жесткое
        {
            get
            {
                return ResourceManager.GetString("kindComboBox_SelectedIndexChanged_Жесткое", resourceCulture);
            }
        }

        public static string LaunchMeshGeneration
        {
            get
            {
                return ResourceManager.GetString("LaunchMeshGeneration", resourceCulture);
            }
        }

        public static string LaunchSupportFileLoading
        {
            get
            {
                return ResourceManager.GetString("LaunchSupportFileLoading", resourceCulture);
            }
        }

        public static string Load_Kind_Force
        {
            get
            {
                return ResourceManager.GetString("Load_Kind_Force", resourceCulture);
            }
        }

        public static string Load_Kind_KindToStringUnrelatedExc
        {
            get
            {
                return ResourceManager.GetString("Load_Kind_KindToStringUnrelatedExc", resourceCulture);
            }
        }

        public static string Load_Kind_Movement
        {
            get
            {
                return ResourceManager.GetString("Load_Kind_Movement", resourceCulture);
            }
        }

        public static string Load_Kind_UnsupportedKindExc
        {
            get
            {
                return ResourceManager.GetString("Load_Kind_UnsupportedKindExc", resourceCulture);
            }
        }

        public static string loadConfigurationTitle
        {
            get
            {
                return ResourceManager.GetString("loadConfigurationTitle", resourceCulture);
            }
        }

        public static string LoadingConfigrationFailed
        {
            get
            {
                return ResourceManager.GetString("LoadingConfigrationFailed", resourceCulture);
            }
        }

        public static string loadingConfigurationSucceed
        {
            get
            {
                return ResourceManager.GetString("loadingConfigurationSucceed", resourceCulture);
            }
        }

        public static string LowNumberModelPlateNodesTouchExc
        {
            get
            {
                return ResourceManager.GetString("LowNumberModelPlateNodesTouchExc", resourceCulture);
            }
        }

        public static Bitmap LW
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("LW", resourceCulture);
            }
        }

        public static string MeshBuildingFailed
        {
            get
            {
                return ResourceManager.GetString("MeshBuildingFailed", resourceCulture);
            }
        }

        public static string MeshBuilt
        {
            get
            {
                return ResourceManager.GetString("MeshBuilt", resourceCulture);
            }
        }

        public static string NeedProjectToSaveConfigurationExc
        {
            get
            {
                return ResourceManager.GetString("NeedProjectToSaveConfigurationExc", resourceCulture);
            }
        }

        public static string ProperPlateThicknessExc
        {
            get
            {
                return ResourceManager.GetString("ProperPlateThicknessExc", resourceCulture);
            }
        }

        public static Bitmap Refresh
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("Refresh", resourceCulture);
            }
        }

        public static string RemoveOldConditionsToGenerateNewMessage
        {
            get
            {
                return ResourceManager.GetString("RemoveOldConditionsToGenerateNewMessage", resourceCulture);
            }
        }

        public static string saveConfigurationTitle
        {
            get
            {
                return ResourceManager.GetString("saveConfigurationTitle", resourceCulture);
            }
        }

        public static string SeletSTLFileTitle
        {
            get
            {
                return ResourceManager.GetString("SeletSTLFileTitle", resourceCulture);
            }
        }

        public static string SevenArgumentsMustBeSpecifiedForHeating
        {
            get
            {
                return ResourceManager.GetString("SevenArgumentsMustBeSpecifiedForHeating", resourceCulture);
            }
        }

        public static string ShouldBeOneDirectionForRefresh
        {
            get
            {
                return ResourceManager.GetString("ShouldBeOneDirectionForRefresh", resourceCulture);
            }
        }

        public static string SLMПроцесс
        {
            get
            {
                return ResourceManager.GetString("SLMПроцесс", resourceCulture);
            }
        }

        public static string StopGeneration
        {
            get
            {
                return ResourceManager.GetString("StopGeneration", resourceCulture);
            }
        }

        public static string TrajectoryAndReferenceLineMustDiferExc
        {
            get
            {
                return ResourceManager.GetString("TrajectoryAndReferenceLineMustDiferExc", resourceCulture);
            }
        }

        public static string UndefinedHeatKindForWeldingProcessExc
        {
            get
            {
                return ResourceManager.GetString("UndefinedHeatKindForWeldingProcessExc", resourceCulture);
            }
        }

        public static string UnknownMaterialsString
        {
            get
            {
                return ResourceManager.GetString("UnknownMaterialsString", resourceCulture);
            }
        }

        public static string WeldingMaster_Сварка
        {
            get
            {
                return ResourceManager.GetString("WeldingMaster_Сварка", resourceCulture);
            }
        }

        public static string WeldMRF_License
        {
            get
            {
                return ResourceManager.GetString("WeldMRF_License", resourceCulture);
            }
        }

        public static string WeldSH_License
        {
            get
            {
                return ResourceManager.GetString("WeldSH_License", resourceCulture);
            }
        }

        public static string WSJMaster_СегментныйНагрев
        {
            get
            {
                return ResourceManager.GetString("WSJMaster_СегментныйНагрев", resourceCulture);
            }
        }

        public static string Внимание
        {
            get
            {
                return ResourceManager.GetString("Внимание", resourceCulture);
            }
        }

        public static string ГабаритыМоделиБольшеГабаритовПлиты
        {
            get
            {
                return ResourceManager.GetString("ГабаритыМоделиБольшеГабаритовПлиты", resourceCulture);
            }
        }

        public static string Загружены
        {
            get
            {
                return ResourceManager.GetString("Загружены", resourceCulture);
            }
        }

        public static Bitmap Загрузить
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("Загрузить", resourceCulture);
            }
        }

        public static string ЗагрузкаФайла0Отменена
        {
            get
            {
                return ResourceManager.GetString("ЗагрузкаФайла0Отменена", resourceCulture);
            }
        }

        public static string НачалоЗагрузкиФайла0СПоддержками
        {
            get
            {
                return ResourceManager.GetString("НачалоЗагрузкиФайла0СПоддержками", resourceCulture);
            }
        }

        public static string Отмена
        {
            get
            {
                return ResourceManager.GetString("Отмена", resourceCulture);
            }
        }

        public static string Отсутствуют
        {
            get
            {
                return ResourceManager.GetString("Отсутствуют", resourceCulture);
            }
        }
    }
}
