namespace Hcl.Properties {


    /// <summary>
    /// Hcl.Properties.Settings에 대한 설정 클래스입니다.
    /// </summary>
    internal sealed class Settings {

        public Settings() {
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }

        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
