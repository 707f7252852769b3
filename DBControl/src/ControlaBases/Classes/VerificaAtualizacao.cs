/*
 * Checks whether a newer ClickOnce version is published and, if the user agrees, installs it. A
 * copy not run from a network deployment does nothing, and every failure ends in an error message
 * rather than an exception.
 */
using System;
using System.Deployment.Application;

namespace ControlaBases.Classes
{
    class VerificaAtualizacao
    {

        public static void verificar()
        {
            UpdateCheckInfo info = null;

            if (ApplicationDeployment.IsNetworkDeployed)
            {
                ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;

                try
                {
                    // Each of the three catches returns before info is read, so info is set
                    // whenever the availability check below runs.
                    info = ad.CheckForDetailedUpdate();
                }
                catch (DeploymentDownloadException dde)
                {
                    Alert.Erro("Não foi Possivel fazer o Download da nova Versão do Sistema.\n\nVerifique sua conexão com a rede ou tente mais Tarde!\nErro: " + dde.Message);
                    return;
                }
                catch (InvalidDeploymentException ide)
                {
                    Alert.Erro("Não é possivel verificar a versão do sistema.\n\nO ClickOnce manifesto pode esta corrompido. Re-instale o sistema e tente novamente!\nErro: " + ide.Message);
                    return;
                }
                catch (InvalidOperationException ioe)
                {
                    Alert.Erro("O sistema não pode ser atualizado. Ele provavelmente não é um aplicativo ClickOnce.\nErro:" + ioe.Message);
                    return;
                }
                if (info.UpdateAvailable && Alert.Questao("Existem uma nova atualização disponível!!!\nDeseja atualizar agora?"))
                {
                    try
                    {
                        // The update is installed, but the running process keeps the old version;
                        // the new one is used from the next start.
                        ad.Update();
                    }
                    catch (Exception ex)
                    {
                        Alert.Erro("Erro: " + ex.Message);
                    }

                }

            }

        }
    }
}
