using System;

namespace spaceBattle
{
    /// <summary>
    /// Holds the key bindings and their pressed flags, the sound setting, and the high-score table.
    /// It also decides each frame whether the menu, the game or the game-over screen is drawn.
    /// </summary>
    class motorJogo
    {
        //teclas configuradas dos jogadores
        public string cima1, baixo1, esquerda1, direita1, disparar1, cima2, baixo2, esquerda2, direita2, disparar2;
        //teclas espeficias do jogo
        public bool enter = false;

        //teclas jogador 1
        public bool cima1Press = false, baixo1Press = false, esquerda1Press = false, direita1Press = false, disparar1Press = false;
        //teclas jogador 2
        public bool cima2Press = false, baixo2Press = false, esquerda2Press = false, direita2Press = false, disparar2Press = false;

        //menus
        private menu Menu;
        //jogo
        private jogo jogo;
        //gameover
        private gameover gameOver;

        //variaveis de controlo de menus
        public bool gameOverBool;
        private bool menu = true, fimJogo = false;
        public int nrJogadores = 2;
        public bool somLigado = true;

        // 8 Rankings + 1 para inserir o novo ranking temporariamente
        public int[] ranking = new int[9];
        /// <summary>
        /// Both arrays are kept in step by index: nomeRanking[i] is the name for ranking[i].
        /// </summary>
        public string[] nomeRanking = new string[9];

        // construtor
        public motorJogo() {
            
            // Options and rankings are loaded before menu and gameover are built with this
            // instance.
            lerOpcoes();
            carregarRanking();
            
            //passar a classe motorJogo por referencia para as classes menu e gameover, poderem usar
            Menu = new menu(this);
            gameOver = new gameover(this);
        }

        // função que recebe as teclas pressionadas, e dependendo no seu estado faz a devida função
        public void teclado(string key, string estado)
        {

            //Passar a classe definirTeclas para o jogador renomear as teclas
            if (Menu.definirTeclas)
            {
                // While keys are being redefined, only releases of keys other than Return are
                // passed on. enter is cleared on each captured key.
                if (key != "Return" && estado == "UP")
                {
                    Menu.definirTeclasJogador(key);
                    enter = false;
                }
            }
            //Passar a classe gameover para o jogador inserir o seu nome no high score (carregar nas teclas)
            else if (gameOver.escreverRankingTeclado)
            {
                // Only releases are passed on, so a held key reaches the name entry once.
                if (estado == "UP")
                {
                    gameOver.escreverRankingTeclas(key);
                }
            }
            else
            {
                //tecla no menu de para selecionar a opção que se encontra sombreada quando pressiona "enter"
                if (key == "Return")
                {
                    // Any state other than "UP" counts as pressed.
                    if (estado != "UP")
                        enter = true;
                    else
                        enter = false;
                }

                //teclas definidas para jogador 1,
                if (key == cima1)
                {
                    if (estado != "UP")
                        cima1Press = true;
                    else
                        cima1Press = false;

                }
                // These checks are independent ifs, not else-ifs, so a key bound to several
                // actions sets all of their flags.
                if (key == baixo1)
                {
                    if (estado != "UP")
                        baixo1Press = true;
                    else
                        baixo1Press = false;
                }
                if (key == esquerda1)
                {
                    if (estado != "UP")
                        esquerda1Press = true;
                    else
                        esquerda1Press = false;
                }
                if (key == direita1)
                {
                    if (estado != "UP")
                        direita1Press = true;
                    else
                        direita1Press = false;
                }
                if (key == disparar1)
                {
                    if (estado != "UP")
                        disparar1Press = true;
                    else
                        disparar1Press = false;
                }

                //teclas definidas para jogador 2,
                if (key == cima2)
                {
                    if (estado != "UP")
                        cima2Press = true;
                    else
                        cima2Press = false;

                }
                if (key == baixo2)
                {
                    if (estado != "UP")
                        baixo2Press = true;
                    else
                        baixo2Press = false;
                }
                if (key == esquerda2)
                {
                    if (estado != "UP")
                        esquerda2Press = true;
                    else
                        esquerda2Press = false;
                }
                if (key == direita2)
                {
                    if (estado != "UP")
                        direita2Press = true;
                    else
                        direita2Press = false;
                }
                if (key == disparar2)
                {
                    if (estado != "UP")
                        disparar2Press = true;
                    else
                        disparar2Press = false;
                }


            }
        }

        //Inicio do jogo com o numero de jogadores escolhido
        public void iniciarJogo(int nrJogadores) {
            // This only leaves the menu; the game object itself is created on the next draw.
            this.nrJogadores = nrJogadores;
            this.menu = false;
        }

        //função resposavel por atualizar o ecrã com a atualização das posições dos jogadores e dos missseis
        public void draw(OurView ourView) {
         
            //Caso o menu esteja false, ou seja, o jogador começou a partida
            if (!this.menu && !this.fimJogo)
            {
                //Desligar a musica do menu, resposavel por ligar e desligar a musica na classe menu
                if (this.jogo == null)
                {
                    // jogo is created on the first frame of play and cleared after game over. So
                    // every match starts with a fresh jogo, and the menu music is switched off
                    // once per match.
                    this.jogo = new jogo(this);
                    this.Menu.desligarMusica();
                }

                //mostra o canto superior esquerdo do menu, para poder ser chamado sempre na mesma função, e dentor da classe ser geridos os estados de print e escolha)
                Menu.mostrarMenu();

                //desenha o jogo
                if (this.jogo.draw(this))
                {
                    // Both flags are set together. The game-over screen runs while fimJogo is
                    // true, and when it finishes, menu still being true returns to the menu.
                    this.fimJogo = true;
                    this.menu = true;
                }

            }
            else if (!this.fimJogo)
            {
                //funcao do menu a ser desenhado
                Menu.draw(ourView);
            }
            else if (this.fimJogo) {

                //desenha a tela quando o jogo chegar ao fim
                if (this.gameOver.draw(this.jogo, this.gameOverBool)) { 
                    // Clearing jogo makes the next match build a new one.
                    this.fimJogo = false;
                    this.jogo = null;
                }
            }

        }


        // Ler Opções do próprio ficheiro .xml caso exista, se não, cria um documento xml outros valores com teclas de default!
        private void lerOpcoes() {

            // se o ficheiro xml existe
            if (System.IO.File.Exists("src/opcoes.xml"))
            {
                System.IO.FileStream file = new System.IO.FileStream("src/opcoes.xml", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver, external DTDs and entities are not fetched.
                doc.XmlResolver = null;
                doc.Load(file);

                //Ler opcoses dos jogadores
                System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("jogador");
                // Expects two jogador elements, each with five children in the order
                // escreverOpcoes writes them: cima, baixo, esquerda, direita, disparar. Children
                // are read by position and the id attributes are ignored. A file with fewer
                // elements throws here.
                this.cima1 = nodes[0].ChildNodes[0].InnerText;
                this.baixo1 = nodes[0].ChildNodes[1].InnerText;
                this.esquerda1 = nodes[0].ChildNodes[2].InnerText;
                this.direita1 = nodes[0].ChildNodes[3].InnerText;
                this.disparar1 = nodes[0].ChildNodes[4].InnerText;
                this.cima2 = nodes[1].ChildNodes[0].InnerText;
                this.baixo2 = nodes[1].ChildNodes[1].InnerText;
                this.esquerda2 = nodes[1].ChildNodes[2].InnerText;
                this.direita2 = nodes[1].ChildNodes[3].InnerText;
                this.disparar2 = nodes[1].ChildNodes[4].InnerText;
               
                // Ler som de opcao
                nodes = doc.GetElementsByTagName("som");
                // Matches the text bool.ToString() produces; any other text turns sound off.
                if(nodes[0].ChildNodes[0].InnerText == "True")
                    this.somLigado = true;
                else
                    this.somLigado = false;

                file.Close();

            }
            // caso não exita ficheiro, declara teclas default e escreve um novo ficheiro caso não exista de acordo com as teclas das opçoes
            else
            {
                // Defaults apply only when the file is missing. They are then written out so the
                // next start reads them from the file.
                this.cima1 = "Up";
                this.baixo1 = "Down";
                this.esquerda1 = "Left";
                this.direita1 = "Right";
                this.disparar1 = "Space";

                this.cima2 = "W";
                this.baixo2 = "S";
                this.esquerda2 = "A";
                this.direita2 = "D";
                this.disparar2 = "C";

                
            
                this.somLigado = true;
                escreverOpcoes();
            }
            
        }

        //Escrever opções num documento xml, de acordo com as teclas que estavam atribuidas na altura, utilizada em cima, para criar um ficheiro caso não exista (valores default das teclas) e no fim para guardar todas as alterações, depois de sair do jogo.
        public void escreverOpcoes() {
            
            // File.Delete does nothing when the file is absent. Deleting first means the Load
            // below fails into the catch, so every save rebuilds the file from an empty jogadores
            // root.
            System.IO.File.Delete("src/opcoes.xml");

						System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
						System.Xml.XmlTextWriter textWriter;

						//Teclas atribuidas no ficheiro opcoes
						try
						{
								doc.Load("src/opcoes.xml");
						}
						catch (System.IO.FileNotFoundException)
						{
								textWriter = new System.Xml.XmlTextWriter("src/opcoes.xml",System.Text.Encoding.UTF8);
								textWriter.Formatting = System.Xml.Formatting.Indented;
								textWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='utf-8'");
								textWriter.WriteStartElement("jogadores");
								textWriter.WriteEndElement();
								textWriter.Close();

								doc.Load("src/opcoes.xml");
						}

						// Child order under each jogador must stay cima, baixo, esquerda, direita,
						// disparar, because lerOpcoes reads them by position.
						System.Xml.XmlNode noRaiz = doc.DocumentElement;

						System.Xml.XmlElement elementoJogador1 = doc.CreateElement("jogador");
						System.Xml.XmlElement cima1 = doc.CreateElement("cima");
						System.Xml.XmlElement baixo1 = doc.CreateElement("baixo");
						System.Xml.XmlElement esquerda1 = doc.CreateElement("esquerda");
						System.Xml.XmlElement direita1 = doc.CreateElement("direita");
						System.Xml.XmlElement disparar1 = doc.CreateElement("disparar");

						noRaiz.AppendChild(elementoJogador1);
						elementoJogador1.SetAttribute("id", "1");
						elementoJogador1.AppendChild(cima1);
						elementoJogador1.AppendChild(baixo1);
						elementoJogador1.AppendChild(esquerda1);
						elementoJogador1.AppendChild(direita1);
						elementoJogador1.AppendChild(disparar1);

						cima1.InnerText = this.cima1;
						baixo1.InnerText = this.baixo1;
						esquerda1.InnerText = this.esquerda1;
						direita1.InnerText = this.direita1;
						disparar1.InnerText = this.disparar1;

						System.Xml.XmlElement elementoJogador2 = doc.CreateElement("jogador");
						System.Xml.XmlElement cima2 = doc.CreateElement("cima");
						System.Xml.XmlElement baixo2 = doc.CreateElement("baixo");
						System.Xml.XmlElement esquerda2 = doc.CreateElement("esquerda");
						System.Xml.XmlElement direita2 = doc.CreateElement("direita");
						System.Xml.XmlElement disparar2 = doc.CreateElement("disparar");

						noRaiz.AppendChild(elementoJogador2);
						elementoJogador2.SetAttribute("id", "2");
						elementoJogador2.AppendChild(cima2);
						elementoJogador2.AppendChild(baixo2);
						elementoJogador2.AppendChild(esquerda2);
						elementoJogador2.AppendChild(direita2);
						elementoJogador2.AppendChild(disparar2);

						cima2.InnerText = this.cima2;
						baixo2.InnerText = this.baixo2;
						esquerda2.InnerText = this.esquerda2;
						direita2.InnerText = this.direita2;
						disparar2.InnerText = this.disparar2;

						System.Xml.XmlElement som = doc.CreateElement("som");
						System.Xml.XmlElement estadoSom = doc.CreateElement("estado");

						noRaiz.AppendChild(som);
						som.AppendChild(estadoSom);

						// Writes "True" or "False", the text lerOpcoes compares against.
						estadoSom.InnerText = this.somLigado.ToString();

						doc.Save("src/opcoes.xml");
					}

        // Funções de Ranking (igual ao de opções)
        private void carregarRanking() {
            if (System.IO.File.Exists("src/ranking.dat"))
            {
                // ranking.dat is decrypted into a plaintext ranking.xml, which is read and then
                // deleted, so after loading only ranking.dat stays on disk.
                decriptar();

                if (System.IO.File.Exists("src/ranking.xml"))
                {
                    // Ficheiro
                    System.IO.FileStream file = new System.IO.FileStream("src/ranking.xml", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(file);

                    //lêr rankings
                    System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("ranking");
                    // At most 9 entries are read. XmlNodeList returns null past its end, so
                    // missing entries leave their slots at 0 with a null name.
                    for (int i = 0; i < 9; i++)
                    {
                        if (nodes[i] != null)
                        {
                            // Child 0 is the name and child 1 the points, the order gravarRanking
                            // writes them in. Points that are not numeric make Convert.ToInt32
                            // throw.
                            this.ranking[i] = Convert.ToInt32(nodes[i].ChildNodes[1].InnerText);
                            this.nomeRanking[i] = nodes[i].ChildNodes[0].InnerText;
                        }
                    }

                    // After closing, both arrays are sorted ascending by points, with names moved
                    // alongside. Empty slots (0) go to the front and the highest score ends up
                    // last.
                    file.Close();
                    // ordenar rankings
                    Array.Sort(ranking, nomeRanking);
                    // arrays organizadas

                    System.IO.File.Delete("src/ranking.xml");
                }
            }
        }

        //Usado quando no fim de cada partida há mais que 0 pontos, para guardar o score nos rankings 
        public void gravarRanking() {
            // Uses the same rebuild-from-empty pattern as escreverOpcoes.
            System.IO.File.Delete("src/ranking.xml");

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            try
            {
                doc.Load("src/ranking.xml");
            }
            catch (System.IO.FileNotFoundException)
            {
                System.Xml.XmlTextWriter textWriter = new System.Xml.XmlTextWriter("src/ranking.xml",System.Text.Encoding.UTF8);
                textWriter.Formatting = System.Xml.Formatting.Indented;
                textWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='utf-8'");
                textWriter.WriteStartElement("rankings");
                textWriter.WriteEndElement();
                textWriter.Close();

                // vai abir se ele nao existir ainda 
                doc.Load("src/ranking.xml");
            }

            for (int i = 0; i < this.ranking.Length; i++)
            {
                // Only positive scores are written, so empty slots are dropped. The id is the
                // array index, so ids can have gaps.
                if (this.ranking[i] > 0)
                {
                    System.Xml.XmlNode noRaiz = doc.DocumentElement;
                    System.Xml.XmlElement elementoRanking = doc.CreateElement("ranking");
                    System.Xml.XmlElement nome = doc.CreateElement("nome");
                    System.Xml.XmlElement pontos = doc.CreateElement("pontos");

                    noRaiz.AppendChild(elementoRanking);
                    elementoRanking.SetAttribute("id", i.ToString());
                    elementoRanking.AppendChild(nome);
                    elementoRanking.AppendChild(pontos);

                    nome.InnerText = this.nomeRanking[i];
                    pontos.InnerText = this.ranking[i].ToString();
                }
            }
            // The plaintext is saved, encrypted into ranking.dat, then deleted.
            doc.Save("src/ranking.xml");
            encriptar();
            System.IO.File.Delete("src/ranking.xml");
        }

        private void encriptar() {
            System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding();
            // Eight characters in UTF-16 give 16 bytes, a 128-bit key. The same bytes serve as the
            // IV, which must also be 16 bytes for Rijndael's default 128-bit block.
            byte[] key = encoding.GetBytes("ranking1");

            // FileMode.Create truncates any existing ranking.dat.
            System.IO.FileStream fsOutput = new System.IO.FileStream("src/ranking.dat", System.IO.FileMode.Create);
            System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();
            // Defaults are CBC with PKCS7 padding, so output is rounded up to whole 16-byte
            // blocks. For example, 100 bytes of XML become 112.
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(fsOutput, RMCrypto.CreateEncryptor(key, key), System.Security.Cryptography.CryptoStreamMode.Write);
            System.IO.FileStream fsInput = new System.IO.FileStream("src/ranking.xml", System.IO.FileMode.Open);

            int data;
            while ((data = fsInput.ReadByte()) != -1)
                cs.WriteByte((byte)data);

            fsInput.Close();

            // Closing the CryptoStream writes the final padded block. Closing fsOutput first would
            // make that write fail and leave the .dat incomplete.
            cs.Close();
            fsOutput.Close();
        }

        /// <summary>
        /// Reverses encriptar with the same key and IV. A damaged .dat or a different key makes the
        /// read throw on the padding check.
        /// </summary>
        private void decriptar() {
            System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding();
            byte[] key = encoding.GetBytes("ranking1");

            System.IO.FileStream fsInput = new System.IO.FileStream("src/ranking.dat", System.IO.FileMode.Open);
            System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(fsInput, RMCrypto.CreateDecryptor(key, key), System.Security.Cryptography.CryptoStreamMode.Read);
            System.IO.FileStream fsOutput = new System.IO.FileStream("src/ranking.xml", System.IO.FileMode.Create);

            int data;
            while ((data = cs.ReadByte()) != -1) 
                fsOutput.WriteByte((byte)data);

            // The XML must be flushed and closed here, before carregarRanking opens it.
            fsOutput.Close();
            cs.Close();
            fsInput.Close();
        }
    }
}
