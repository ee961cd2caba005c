/*
 * Holds the app's display text as static string arrays and hands them out through overrides of the
 * base class Strings. The arrays cover long help text, credits, a letter for parents, short
 * interface labels and short share messages, in English, Spanish and French, plus one Catalan
 * label set. Each kind of text is gathered into a public jagged table whose outer index is a
 * language slot; the slot layout is the same in all five tables except for slot 8, which only the
 * share table fills. Some slots hold null, and several reuse the Spanish arrays. Callers reach the
 * tables only through the five protected getters at the end, which return the tables themselves.
 */
using UnityEngine;

namespace TaleConfig
{
		/// <summary>
		/// Declares no instance fields and no constructors. Its only methods are the five getter
		/// overrides at the end, and each one returns a static table, so every instance hands out
		/// the same data.
		/// </summary>
		public class TaleStrings : Strings	
		{
				/// <summary>
				/// Spanish help text, one element per displayed paragraph or bullet, in reading
				/// order. NEWLINE is not declared in this class, so it comes from the base class or
				/// an enclosing scope; here it is used as a separate spacer element between blocks,
				/// not joined into a string. The &lt;b&gt; tags are rich-text markup that a Unity
				/// text component renders as bold only when rich text is enabled on it. The
				/// trailing comma after the last string is legal in a C# array initializer and adds
				/// no element.
				/// </summary>
				private static readonly string[] HOW_IT_WORKS_ES = new string[] {
		"¡Por fin! Un juego interactivo de preguntas pensado para que toda la familia sonría y aprenda de forma divertida: <b>FUN FAMILY TRIVIAL</b>",
		NEWLINE,
		"Con <b>Fun Family Trivial</b> niños y mayores podrán jugar juntos",
		NEWLINE,
		"TODOS tendrán las mismas posibilidades de conseguir todas las categorías y ganar gracias a las preguntas adaptadas a diferentes edades desde los 3 años hasta adultos.",
		NEWLINE,
		"Fun family trivial  cuenta con 7 categorías: ",
		"<b>	- Animales</b>",
		"<b>	- Cuerpo humano</b>",
		"<b>	- Cocina</b>",
		"<b>	- Letras</b>",
		"<b>	- Música</b>",
		"<b>	- Números</b>",
		"<b>	- Países</b>",
		"Hay más de 2500 preguntas con la que aprenderás infinidad de cosas en familia.",
		NEWLINE,
		"- En la home debes:",
		NEWLINE,
		"•  Introducir tu nombre.",
		"•  Introducir tu edad, para que las preguntas sean adaptadas a tu desarrollo.",
		"•  Elegir el avatar que más te guste.",
		NEWLINE,
		NEWLINE,
		"Una vez todos los jugadores estéis registrados comenzará la diversión.  La partida se desarrollará en uno de los 7 paisajes que representan diferentes lugares del mundo.",
		NEWLINE,
		"<b>- Comienza la partida: </b>",
		NEWLINE,
		"•  De manera aleatoria uno de los jugadores será iluminado y deberá comenzar la partida tocando la ruleta.",
		"•  La ruleta se parará en uno de los iconos que representan cada una de las categorías y se formulará la pregunta.",
		"•  Si la respuesta es correcta ganará la foca de la categoría que le haya tocado.",
		"•  Si responde de forma incorrecta a una categoría de la que ya has conseguido la foca, no perderás la foca de esa categoría.",
		"•  Tanto si responde de forma correcta como de forma incorrecta el turno pasará a otro jugador. ",
		"•  Existen preguntas <b>bonus:</b>",
		NEWLINE,
		"•  Foca dormilona: si caes en esta casilla el turno pasará a otro jugador y por tanto pierdas la opción de responder una pregunta.",
		"•  Foca accesorios: si caes en esta casilla podrás elegir un accesorio para decorar tu avatar.",
		"•  Foca x2: si caes en esta casilla podrás responder a dos preguntas y tener la posibilidad de conseguir dos focas.",
		NEWLINE,
		NEWLINE,
		"•  <b>Gana</b> el jugador que consiga el primero todas las categorías.",
		"•  En el <b>ranking</b> podrás conocer tu puntuación y progreso.",
		
	};
	
	/// <summary>
	/// English help text. It follows the Spanish array block for block, including where the NEWLINE
	/// spacers fall, so an edit to the layout of one language usually needs the same edit in the
	/// other two to keep the screens alike.
	/// </summary>
	private static readonly string[] HOW_IT_WORKS_EN = new string[] {
		"Finally! An interactive question game so that the whole family smiles and learns in a fun way: <b>FUN FAMILY TRIVIAL</b>",
		NEWLINE,
		"With <b>Fun Family Trivial</b> children and grown-ups can play together",
		NEWLINE,
		"EVERYONE has the same possibilities of getting all the categories and winning thanks to questions adapted to the players' ages from 3 all the way up to adult.",
		NEWLINE,
		"Fun family trivial has seven categories:",
		"<b>	- Animals</b>",
		"<b>	- Human body</b>",
		"<b>	- Cooking</b>",
		"<b>	- Letters</b>",
		"<b>	- Music</b>",
		"<b>	- Numbers</b>",
		"<b>	- Countries</b>",
		"There are more than 2,500 questions that will teach you tons of things as a family.",
		NEWLINE,
		"- On the <b>home page</b> you:",
		NEWLINE,
		"•  Enter your name.",
		"•  Enter your age to adapt the questions to your development level. ",
		"•  Choose the avatar you like the most.",
		NEWLINE,
		NEWLINE,
		"Once all the players are registered, the fun can begin!  The game is played in one of the seven landscapes that represent different places around the world.",
		NEWLINE,
		"<b>- The game begins: </b>",
		NEWLINE,
		"•  One of the players will be lit up randomly and starts playing by spinning the roulette.",
		"•  The roulette will stop at one of the icons for a category and a question will be posed.",
		"•  If the answer is correct, the player will earn a seal from the category being played.",
		"•  If the answer is incorrect and the player already has a seal from that category, he or she will not lose the seal.",
		"•  Whether answered correctly or incorrectly, the next player has the next turn. ",
		"•  There are <b>bonus</b> questions:",
		NEWLINE,
		"•  Sleepy seal: If you land on this box, the turn goes to another player and you won't get the chance to answer the question.",
		"•  Accessory seals: If you land on this box, you can choose an accessory to decorate your avatar.",
		"•  Seal x2: If you land on this box, you can answer two questions meaning you have the possibility of getting two seals.",
		NEWLINE,
		NEWLINE,
		"•  The player who gets all the categories first <b>wins</b>.",
		"•  You can check out your score and progress in the <b>ranking</b>.",
		
	};
	
	/// <summary>
	/// French help text, in the same block order as the Spanish and English arrays. Its bullet
	/// lines begin with the same "•" character and two spaces, so bullets line up with those in the
	/// other languages when the elements are shown one under another.
	/// </summary>
	private static readonly string[] HOW_IT_WORKS_FR = new string[] {
		"Enfin! Un jeu de questions réponses interactif pour que toute la famille sourit et apprenne de façon amusante : <b>FUN FAMILY TRIVIAL</b>",
		NEWLINE,
		"Avec <b>Fun Family Trivial</b> les enfants et les adultes pourront jouer ensemble.",
		NEWLINE,
		"Tous auront les mêmes possibilités de réussir dans toutes les catégories et de gagner grâce aux questions adaptées aux différentes tranches d'âge à partir de 3 ans.",
		NEWLINE,
		"Fun family trivial  compte 7 catégories :",
		"<b>	- Les animaux</b>",
		"<b>	- Le corps humain</b>",
		"<b>	- La cuisine</b>",
		"<b>	- Les lettres</b>",
		"<b>	- La musique</b>",
		"<b>	- Les chiffres</b>",
		"<b>	- Les pays</b>",
		"Vous trouverez plus de 2 500 questions avec lesquelles vous pourrez apprendre une infinité de choses en famille.",
		NEWLINE,
		"- Dans <b>la page d'accueil</b> du jeu, vous devrez :",
		NEWLINE,
		"•  Inscrire votre nom",
		"•  Inscrire votre âge, pour que les questions soient adaptées à votre niveau.",
		"•  Choisir l'avatar qui vous plaira le plus.",
		NEWLINE,
		NEWLINE,
		"Une fois que vous aurez enregistré tous les joueurs, le jeu pourra commencer ! La partie se déroulera dans l'un des 7 pays compris dans le jeu, qui représentent différents milieux naturels emblématiques du monde entier.",
		NEWLINE,
		"<b>- La partie commence : </b>",
		NEWLINE,
		"•  L'écran de l'un des joueurs s'illumine au hasard et celui-ci doit commencer la partie en touchant la roulette.",
		"•  La roulette s'arrête sur l'un des icônes, qui représentent les différentes catégories du jeu, et la première question est posée.",
		"•  Si la réponse donnée est correcte, le joueur gagne le phoque correspondant à la catégorie tirée au sort.",
		"•  Si vous ne répondez pas correctement dans une catégorie dont vous avez déjà obtenu le phoque, vous conservez tout de même le phoque gagné.",
		"•  Que vous répondiez bien ou mal, vous devez laisser jouer le joueur suivant après votre réponse. ",
		"•  Certaines questions sont des <b>bonus:</b>",
		NEWLINE,
		"•  Le phoque dormeur : si vous tombez sur cette case, vous devez passez votre tour et vous perdez la possibilité de répondre à une question.",
		"•  Le phoque accessoires : si vous tombez sur cette case, vous pourrez choisir un accessoire pour décorer votre avatar.",
		"•  Le phoque x2 : si vous tombez sur cette case, vous pourrez répondre à deux questions et gagner ainsi deux phoques d'un seul coup.",
		NEWLINE,
		NEWLINE,
		"•  Pour <b>gagner</b>, il faut être le premier à réunir toutes les catégories.",
		"•  Dans <b>le classement</b>, vous pourrez consulter votre score et vos progrès",
		
	};


	/// <summary>
	/// Spanish credits. Each block is a bold role heading, then one name, then a run of NEWLINE
	/// spacers that sets the vertical gap before the next block. The runs are not all equal: the
	/// production block is followed by 8 spacers while most others get 7, and the last block ends
	/// with 9, so changing one count moves only the blocks below it. The two blank lines inside the
	/// illustrator block contain no elements and have no effect on the array.
	/// </summary>
	private static readonly string[] CREDITS_ES = new string[] {
		"<b>Director</b>:",
		"Tomás Ibarra",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,

		"<b>Producción</b>:",
		"Clara Montes",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,

		"<b>Psicopedagoga</b>:",
		"Irene Salas",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,

		"<b>Ilustrador gráfico</b>:",
		"Bruno Casal",
		
		
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,

		"<b>Lead Developer</b>:",
		"Iván Rojo",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,


		"<b>Game Developer</b>:",
		"Marcos Peral",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,NEWLINE,
	};

	/// <summary>
	/// English credits. The block order and the spacer counts match the Spanish array exactly; only
	/// the role headings are translated. Adding a person means adding a heading, a name and a
	/// spacer run here and in the other two credit arrays, because they are separate arrays and
	/// nothing copies one into another.
	/// </summary>
	private static readonly string[] CREDITS_EN = new string[] {
		"<b>Direction</b>:",
		"Tomás Ibarra",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,

		"<b>Production</b>:",
		"Clara Montes",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,

		"<b>Children’s educational psychologist</b>:",
		"Irene Salas",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,

		"<b>Graphic Illustrator</b>:",
		"Bruno Casal",
		
		
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,

		"<b>Lead Developer</b>:",
		"Iván Rojo",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,


		"<b>Game Developer</b>:",
		"Marcos Peral",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,NEWLINE,
	};

	/// <summary>
	/// French credits. Its role headings are the same strings as in the English array, entry for
	/// entry, and the spacer runs match too. It is still an independent array, so editing the
	/// English headings leaves these unchanged.
	/// </summary>
	private static readonly string[] CREDITS_FR = new string[] {
		"<b>Direction</b>:",
		"Tomás Ibarra",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,

		"<b>Production</b>:",
		"Clara Montes",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,

		"<b>Children’s educational psychologist</b>:",
		"Irene Salas",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,

		"<b>Graphic Illustrator</b>:",
		"Bruno Casal",
		
		
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,

		"<b>Lead Developer</b>:",
		"Iván Rojo",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,


		"<b>Game Developer</b>:",
		"Marcos Peral",
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,
		NEWLINE,NEWLINE,
	};
	
	/// <summary>
	/// Spanish letter for parents, one element per paragraph or heading. Some elements carry their
	/// own "\n" breaks followed by runs of spaces, so a bullet's continuation lines sit under its
	/// text rather than under the bullet; these manual breaks only line up if the text is shown
	/// without reflowing at a different width. The escaped quotes (\") put literal double quotes
	/// into the text. It ends with a closing line, a spacer and the sign-off.
	/// </summary>
	private static readonly string[] FOR_PARENTS_ES = new string[] {
		
		"Queridos padres:",
		NEWLINE,
		"Desde <b>Sunny Owl</b>, queremos agradeceros\nla confianza depositada en nuestras aplicaciones\ninteractivas y permitirnos formar parte de la educación de vuestros niños. Ayudaros a que los más pequeños sonrían a la vez que aprenden es nuestro primer objetivo y la razón de ser de nuestro proyecto. Para simbolizar este objetivo, hemos elegido como nuestro \"representante\" a nuestra familia de focas sonrientes, animales divertidos y juguetones que nos acompañan en todas nuestras apps.",
		NEWLINE,
		"En esta sección nos gustaría compartir con vosotros, nuestra filosofía, método educativo y posibilidades y modo de funcionamiento de nuestras apps.",
		NEWLINE, NEWLINE,
		"<b>La Filosofía y el método educativo de Sunny Owl</b>",
		NEWLINE,
		"Nuestra filosofía y método educativo se basa en tres pilares:",
		NEWLINE,
		"     • La posibilidad de aprender y sonreír a la vez.",
		NEWLINE,
		"     • Las nuevas tecnologías, y específicamente los\n       dispositivos móviles y las pizarras digitales,\n       abren un mundo de posibilidades, para el\n       refuerzo de la enseñanza de nuestros niños, que\n       debe ser aprovechado al máximo.",
		NEWLINE,
		"     • Los niños son protagonistas de su propio\n       aprendizaje.",
		NEWLINE,NEWLINE,
		"Nos apoyamos en dos activos fundamentales en el desarrollo de los más pequeños, <b>los cuentos y los juegos</b>. El juego debe estar presente en el día a día de los más pequeños, ya que es la mejor manera que tienen de aprender.  Por eso desde Sunny Owl ofrecemos una serie de juegos que favorezcan el aprendizaje de la manera más divertida posible.",
		NEWLINE,	NEWLINE,	
		"Las aplicaciones de Sunny Owl favorecen un uso adecuado de los dispositivos móviles y de las pizarras digitales ya que nuestras apps interactivas les ofrecen aprendizajes adecuados a su edad, diferenciándonos de otras apps donde el niño tiene posibilidades limitadas de interacción y/o aprendizaje.",
		NEWLINE,	NEWLINE,
		"<b>¿Cómo se traduce nuestro método educativo en nuestros juegos?</b>",
		NEWLINE,
		"1. Adaptando el nivel de dificultad al desarrollo madurativo de cada niño: un aspecto fundamental de nuestra metodología es respetar el nivel de desarrollo del niño, por eso, en todas nuestras aplicaciones podréis elegir entre diferentes niveles. Lo que permitirá que TODOS jueguen y aprendan.",
		NEWLINE,
		"2. Motivando al niño a que siga jugando y aprendiendo: motivar al niño es un aspecto importante para que se anime a seguir aprendiendo, para ello usamos un formato de juego que le resulta llamativo al niño, favoreciendo así mayor aprendizaje.",
		NEWLINE,
		"3. Con nuestros juegos también aprenderán nuevos conceptos e idiomas: todos nuestro juegos están traducidos y locutados por profesionales en diferentes idiomas (castellano, inglés y francés).",
		NEWLINE,NEWLINE,
		"Nuestros juegos son una herramienta de aprendizaje, a través de la cual los niños aprenden experimentando las cosas del mundo que les rodea. Estos divertidos juegos están diseñados para reforzar de forma activa el aprendizaje y otras áreas de desarrollo clave.",
		NEWLINE,	NEWLINE,
		"<b>Con qué juegos contamos</b>",	NEWLINE,	
		"•  <b>Parejas and Learn</b>: El juego de parejas and learn como su nombre indica, ejercita la memoria, favoreciendo diferentes procesos cognitivos, potenciando la concentración y mejorando la atención. Desde Sunny Owl queremos que el aprendizaje vaya más allá, por ello a través de las diferentes categorías que hemos elegido (frutas, verduras, instrumentos musicales, deportes, profesiones, banderas, animales y seres fantásticos) los niños podrán aprender y aumentar su vocabulario en diferentes idiomas ya que el juego está disponible en español, inglés y francés. Cada vez que el niño asocie dos imágenes iguales podrá escuchar y leer el nombre de la palabra que representa la imagen.",
		NEWLINE,
		"•  <b>Puzzle and Learn</b>: El puzle es un juego protagonista en el desarrollo de los más pequeños.  A través de este juego los niños pueden mejorar la coordinación, motricidad y lateralidad. Además, el puzle ayuda a los niños a estimular la capacidad de observación y atención así como a desarrollar la memoria visual y las habilidades espaciales. En Sunny Owl hemos seleccionado láminas originales de nuestros cuentos interactivos y hemos desarrollado diferentes niveles de dificultad para que todos los niños puedan aprender y disfrutar a la vez.",
		NEWLINE, NEWLINE,
		"<b>Fun Family Trivia</b>",
		NEWLINE,
		"El juego interactivo “Fun Family Trivia”  es un GRAN JUEGO de preguntas pensado para toda la familia.  Permite que cada miembro de la familia introduzca sus datos y edad. De esta forma, las preguntas planteadas son específicas para cada edad ¡Todos los jugadores tienen las mismas opciones para conseguir el premio final!",
		NEWLINE,
		"El juego incluye preguntas educativas diseñadas por educadores y agrupadas en diferentes categorías (cocina, animales, música, cuerpo humano, letras, números  y trotamundos) ¡Nunca sonreír y aprender a la vez fue tan divertido!",
		NEWLINE,NEWLINE,
		"Cordialmente,",
		NEWLINE,
		"El Equipo de Sunny Owl"
	};


	/// <summary>
	/// English letter for parents. Its element layout differs from the Spanish one: there is no
	/// spacer after the greeting, and there is no closing line before the sign-off. The three
	/// letters therefore are not index-aligned across languages and have to be read as whole
	/// sequences rather than matched by position.
	/// </summary>
	private static readonly string[] FOR_PARENTS_EN = new string[] {
		
		"Dear smiling parents and teachers,",
		"At <b>Sunny Owl</b>, we'd like to thank you for trusting in our interactive applications and inviting us to be part of your children's education. Helping to get kids to smile and learn at the same time is our top priority and our project's calling card. As a symbol of this goal, we chose smiling seals for our family's \"representative\", fun and playful animals that accompany us in all of our apps.",
		NEWLINE,
		"In this section we'd like to share our philosophy, our educational method, the full range  of possibilities that our apps offer and how they work.",
		NEWLINE, NEWLINE,
		"<b>Sunny Owl's philosophy and educational model</b>",
		NEWLINE,
		"Our philosophy and educational model is based on three pillars:",
		NEWLINE,
		"     • The possibility of learning and smiling at the\n       same time.",
		NEWLINE,
		"     • New technologies and especially mobile devices\n       and digital blackboards open up a world of\n       possibilities to reinforce our children's education\n       and we believe all of their promise should be\n       made good.",
		NEWLINE,
		"     • Children are the protagonists of their own\n       education.",
		NEWLINE,NEWLINE,
		"We use two main assets in children's development, <b>stories and games</b>. They are both a source of learning, drivers of creativity, the imagination and values. Stories are imaginary worlds where children experience emotions and sensations first hand.",
		NEWLINE,	NEWLINE,	
		"With Sunny Owl your children will learn how to use mobile devices and digital blackboards since our interactive apps offer age-calibrated lessons and transmit values we feel are fundamental, differentiating us from other apps which only allow limited space for the child to interact and/or learn.",
		NEWLINE,	NEWLINE,
		"<b>How does our educational model translate into our games?</b>",
		NEWLINE,
		"1. By adapting the difficulty level to each child's developmental maturity: one of the main aspects of our methodology is that we respect each child's developmental stage. In all of our apps you can choose their level. That means EVERYONE can play and learn.",
		NEWLINE,
		"2. By motivating the child to continue playing and learning: motivating the child is an important way to encourage them to keep learning. We use a game format that grabs their attention to ensure the educational aspects.",
		NEWLINE,
		"3. By introducing new concepts and languages through our games: all of our games are translated and recorded by language professionals (in Spanish, English and in French).",
		NEWLINE,NEWLINE,
		"Our games are a learning tool. By playing, children are learning by experimenting with things in the world around them. These fun games are designed to actively reinforce learning and other key development areas.",
		NEWLINE,	NEWLINE,
		"<b>Our games</b>",	NEWLINE,	
		"•  <b>Pairs and Learn</b>: Pairs & Learn activates recollection skills, encouraging different cognitive processes, boosting concentration and improving attention span. At Sunny Owl we want learning to go one step further. Through the different categories we've chosen (fruits, vegetables, musical instruments, sports, professions, flags, animals and magical beings), children will learn new vocabulary in different language since the game is available in Spanish, English and French.  Each time the child matches two elements, he or she will hear and read the name of the word that the picture represents.",
		NEWLINE,
		"•  <b>Puzzle and Learn</b>: The puzzle is an important game in children's development.  Through this game, children will improve their coordination, fine motor skills and laterality. The puzzle also helps children stimulate their ability to concentrate and pay attention as well as develop their visual memory and spatial skills. At Sunny Owl we have chosen original slides from our interactive stories and developed different difficulty levels so that children can learn and have fun at the same time.",
		NEWLINE, NEWLINE,
		"<b>Fun Family Trivia</b>",
		NEWLINE,
		"The interactive game “Fun family TRIVIA”  is a GREAT question GAME for the whole family.  Every member of the family can enter their information and age. That means the questions they get asked are adapted to their age. All the players have the same changes of getting the final prize!",
		NEWLINE,
		"The game includes educational questions designed by educators and grouped into different categories (cooking, animals, music, human body, letters, numbers and world traveler). Smiling and learning has never been so fun!",
		NEWLINE,NEWLINE,
	
		"The Sunny Owl Team"
	};


	/// <summary>
	/// French letter for parents. Like the English one it has no spacer after the greeting, but it
	/// keeps a closing line and spacer before the sign-off. Before the trivia section it describes
	/// only the pairs game, so it has fewer elements than the Spanish and English letters.
	/// </summary>
	private static readonly string[] FOR_PARENTS_FR = new string[] {
		
		"Chers parents et enseignants souriants,",
		"A Sunny Owl, nous souhaitions vous remercier de la confiance que vous accordez à nos applications interactives et de nous permettre de faire partie de l'éducation de vos enfants. Notre premier objectif, et la raison d'être de notre projet, est de vous aider à ce que les plus petits puissent apprendre tout en s'amusant. Pour donner vie à cet objectif, nous avons choisi comme « représentant » une famille de phoques, souriante, des animaux drôles et joueurs qui nous accompagnent dans toutes nos apps.",
		NEWLINE,
		"Dans cette rubrique, nous aimerions partager avec vous notre philosophie, notre méthode éducative et le mode de fonctionnement de nos applications.",
		NEWLINE, NEWLINE,
		"<b>La Philosophie et la méthode éducative de Sunny Owl</b>",
		NEWLINE,
		"Notre philosophie et notre méthode éducative reposent sur trois piliers:",
		NEWLINE,
		"     • La possibilité d'apprendre et de sourire en même\n       temps.",
		NEWLINE,
		"     • Les nouvelles technologies, et spécialement les\n       dispositifs pour téléphones portables et tableaux\n       numériques interactifs, nous ouvrent les portes\n       d'un monde de possibles dont nous devons profiter\n       au maximum afin de renforcer l'éducation de nos\n       enfants.",
		NEWLINE,
		"     • Les enfants sont les acteurs de leur propre\n       apprentissage.",
		NEWLINE,NEWLINE,
		"Pour cela, nous nous appuyons sur deux activités fondamentales dans le développement des plus petits, <b>les contes et les jeux</b>. Le jeu est un élément essentiel du quotidien des plus petits car c'est pour eux la meilleur façon d'apprendre. Ainsi à Sunny Owl nous vous offrons une série de jeux qui favorisent l'apprentissage de la façon la plus ludique possible.",
		NEWLINE,	NEWLINE,	
		"Les applications de Sunny Owl favorisent un bon usage des portables et des tableaux numériques car nos applications interactives offrent aux enfants des apprentissages adaptés à leur âge, contrairement à d'autres applications où l'enfant est limité au niveau des interactions et/ou de l'apprentissage.",
		NEWLINE,	NEWLINE,
		"<b>Comment se traduit notre méthode éducative dans nos jeux ?</b>",
		NEWLINE,
		"1. En adaptant le niveau de difficulté au développement de chaque enfant: en effet, l'un des aspects fondamentaux de notre méthodologie est de respecter le niveau de développement de l'enfant. Ainsi, dans toutes nos applications, vous pourrez choisir différents niveaux et TOUS les enfants pourront jouer et s'amuser en apprenant. Dans nos jeux, vous pourrez choisir entre le niveau simple et d'autres niveaux plus avancés pour que chaque enfant puisse sélectionner le niveau qui lui correspond le mieux.",
		NEWLINE,
		"2. En motivant l'enfant pour qu'il continue à apprendre en s'amusant: motiver l'enfant est un aspect important de notre méthode pour qu'il ait envie de continuer à apprendre. Ainsi, nous utilisons un format de jeu qui capte son attention afin de favoriser l'assimilation des apprentissages.",
		NEWLINE,
		"3. Avec nos jeux, les enfants apprendront également de nouveaux concepts et de nouvelles langues: tous nos jeux sont traduits et enregistrés par des professionnels en différentes langues : espagnol, anglais et français.",
		NEWLINE,NEWLINE,
		"Nos jeux sont des outils pour l'apprentissage grâce auxquels les enfants apprennent tout en expérimentant le monde qui les entoure. Ces jeux ludiques sont créés pour renforcer de manière active l'apprentissage et d'autres aspects clés de leur développement.",
		NEWLINE,	NEWLINE,
		"<b>Quels sont les jeux que nous vous proposons ?</b>",	NEWLINE,	
		"•  <b>Pairs and Learn</b>: Le jeu de Pairs and Learn, comme son nom l'indique, exerce la mémoire, en favorisant différents processus cognitifs, en améliorant la concentration et l'attention. A Sunny Owl, nous aimerions que l'apprentissage aille plus loin. Pour cela, nous avons choisi différentes catégories (fruits, légumes, instruments de musique, sports, professions, drapeaux ainsi que les personnages et les animaux fantastiques) que les enfants pourrons apprendre en enrichissant leur vocabulaire en différentes langues (espagnol, anglais et français). A chaque fois que vos enfants rassembleront deux images, ils pourront écouter et lire le mot qui leur est associé.",
		NEWLINE,NEWLINE,
		"<b>Fun Family Trivia</b>",
		NEWLINE,
		"Le jeu interactif “Fun family TRIVIA” est un GRAND JEU de questions réponses pensé pour toute la famille. Il permet à chaque membre de la famille de s'inscrire en indiquant son prénom et son âge. Ainsi les questions posées s'adressent spécialement à chaque joueur en fonction de sa tranche d'âge et tous les participants ont les mêmes possibilités pour obtenir le Prix final !",
		NEWLINE,
		"Le jeu comprend des questions éducatives, réalisées par des éducateurs, qui sont regroupées en différentes catégories (La cuisine, les animaux, la musique, le corps humain, les lettres, les chiffres et les pays). Ça n'a jamais été aussi chouette de s'amuser et d'apprendre en même temps !",
		NEWLINE,NEWLINE,
		"Cordialement,",
		NEWLINE,
		"L'équipe de Sunny Owl"
	};



	/// <summary>
	/// Spanish interface labels. Unlike the long texts, these arrays are positional: an index
	/// stands for one label. For example, LANG_ES[1] is "Ajustes" and LANG_EN[1] is "Settings".
	/// Inserting or removing an element in the middle shifts every later label in that language
	/// only, so new labels belong at the same position in all four label arrays together. Several
	/// entries, such as "Smile", "&amp;" and "Read", are identical in every language but still need
	/// their slot. The same word can fill two slots, as "Escena" does here, and both slots must
	/// stay. The "\n" inside entries splits a label over two lines.
	/// </summary>
	private static readonly string[] LANG_ES = new string[]{
		"Kolitas, un mundo de sonidos y ritmos",
		"Ajustes",
		"Ranking",
		"by Sunny Owl (Baby Collection)",
		"Continuar",
		"Para Padres",
		"JUEGOS",
		"Idioma",
		"Edad",
		"Seleccionar",
		"página",
		"Sé el protagonista",
		"Smile",
		"&",
		"Read",
		"De 2 a 3 años",
		"De 4 a 5 años",
		"Escuchar la música",
		"Escuchar los sonidos",
		"Arrange & Smile",
		"Dress & Learn",
		"Memory & Learn",
		"Paint & Smile",
		"Play & Learn",
		"Modo de lectura",
		"Leer y escuchar las locuciones",
		"Leer solo",
		"Interactividad",
		"Activada",
		"Desactivada",
		"Escuchar música del cuento",
		"¿Estás seguro que quieres eliminar la interactividad?\n (desactivarás retos y animaciones pero podrás \ntodavía leer el cuento)." ,
		"SI",
		"NO",
		"Nivel: ",
		"Puntuación: ",
		"Niveles sin fallos: ",
		"2 parejas seguidas: ",
		"4 parejas seguidas: ",
		"TOTAL: ",
		"¡nuevo\nrécord!",
		"Información",
		"Créditos",
		"Instrucciones",
		"¿Cómo funcionan las aplicaciones de Sunny Owl? ¿Qué puedes hacer?",
		"Vídeo explicativo",
		"Cómo jugar",
		"Info",
		"Oscuro",
		"Naranja",
		"Foto",
		"Selecciona tu personaje",
		"Graba tu voz para personalizar el cuento",
		"Personajes",
		"Libre",
		
		"Láminas",
		"Animales",
		"Frutas",
		"Instrumentos",
		"Profesiones",
		"Deportes",
		"Banderas",
		"Verduras",
		"Personajes\nFantásticos",
		"Básico",
		"Avanzado",
		"NIVEL DE DIFICULTAD",
		"ELIGE UNA CATEGORÍA",
		"Escribe tu nombre\npara guardar tu puntuación",
		"Tu nombre",
		"(introduce tu nombre para continuar)",
		"Escena",
		"Diálogo",
		"Grabar",
		"Grabando",
		"Escuchar",
		"Parar",
		"Guardar",
		"Borrar",
		"Audio original",
		"Audio personalizado",
		"Elige una pista",
		"Pista",
		"Escena",
		"¡NOVEDADES!"

		};
		
		/// <summary>
		/// English interface labels. They follow the Spanish order slot for slot, so LANG_EN[k] and
		/// LANG_ES[k] name the same control for any k. The blank line before "Sheets" only
		/// separates the category group visually and adds no element.
		/// </summary>
		private static readonly string[] LANG_EN = new string[]{
		"Kolitas, a World of Sounds and Rythms",
		"Settings",
		"Ranking",
		"by Sunny Owl (Baby Collection)",
		"Continue",
		"For Parents",
		"GAMES",
		"Language",
		"Age",
		"Select",
		"page",
		"Be the star",
		"Smile",
		"&",
		"Read",
		"Age 2 to 3",
		"Age 4 to 5",
		"Turn on music",
		"Turn on sound",
		"Arrange & Smile",
		"Dress & Learn",
		"Memory & Learn",
		"Paint & Smile",
		"Play & Learn",
		"Reading mode",
		"Read it for me with reading",
		"Read it on my own",
		"Interaction",
		"On",
		"Off",
		"Listen to music of the story",
		"Are you sure you want to disable the interactivity? \n(will disable animations and challenges but you\n will still be able to read the story).",
		"YES",
		"NO",
		"Level: ",
		"Score: ",
		"Perfect levels: ",
		"2 matches in a row: ",
		"4 matches in a row: ",
		"TOTAL: ",
		"new\nrecord!",
		"Information",
		"Credits",
		"Instructions",
		"How do the Sunny Owl apps work? What can you do with them?",
		"Watch video",
		"How to play",
		"Information",
		"Oscuro",
		"Naranja",
		"Photo",
		"Set your avatar",
		"Your personal voice recording of the story",
		"Characters",
		"Empty",
		
		"Sheets",
		"Animals",
		"Fruits",
		"Instruments",
		"Professions",
		"Sports",
		"Flags",
		"Vegetables",
		"Magical\nPeople",
		"Basic",
		"Advanced",
		"DIFFICULTY LEVEL",
		"CHOOSE A CATEGORY",
		"Introduce your name\nto save your score",
		"Your name",
		"(introduce your name to continue)",
		"Scene",
		"Dialog",
		"Record",
		"Recording",
		"Play",
		"Stop",
		"Save",
		"Delete",
		"Original audio",
		"Custom audio",
		"Track Selection",
		"Track",
		"Scene",
		"NEWS!"

		};
		
		/// <summary>
		/// French interface labels, in the same slot order as the Spanish and English arrays. Where
		/// a label is kept in English or Spanish wording, it still holds its slot, so it must not
		/// be dropped even if the text is not translated.
		/// </summary>
		private static readonly string[] LANG_FR = new string[]{
		"Kolitas, un monde de sons et de rythmes",
		"Paramètres",
		"Classement",
		"by Sunny Owl (Baby Collection)",
		"Continuer",
		"Pour les parents",
		"JEUX",
		"Langue",
		"Âge",
		"Sélectionnez",
		"la page",
		"Soyez la star",
		"Smile",
		"&",
		"Read",
		"2 et 3 ans",
		"4 et 5 ans",
		"Écouter la musique",
		"Écouter le son",
		"Arrange & Smile",
		"Dress & Learn",
		"Memory & Learn",
		"Paint & Smile",
		"Play & Learn",
		"Mode de lecture",
		"Lire et écouter l'enregistrement du conte",
		"Lire tout seul",
		"Interaction",
		"Activé",
		"Desactivé",
		"Écouter la musique de l'histoire",
		"Êtes-vous sûr de vouloir effacer l'interactivité?\n(désactiveras les défis et les animations\n mais vous pouvez encore lire l'histoire)",
		"OUI",
		"NO",
		"Niveau: ",
		"Score: ",
		"Niveaux sans faute: ",
		"2 paires à la suite: ",
		"4 paires à la suite: ",
		"TOTAL: ",
		"nouveau\nrecord !",
		"Information",
		"Crédits",
		"Instructions",
		"Comment fonctionnent les applications de Sunny Owl? Qu´est ce que  tu peux faire?",
		"Vidéo explicative",
		"Comment jouer",
		"Information",
		"Oscuro",
		"Naranja",
		"Photo",
		"Sélectionnez votre personnage",
		"Votre vice-enregistrement personnel de l'histoire",
		"Caractères",
		"Vide",
		
		"Pages",
		"Animaux",
		"Fruits",
		"Instruments",
		"Professions",
		"Sports",
		"Drapeaux",
		"Légumes",
		"Personnages\nFantastiques",
		"Basique",
		"Avancé",
		"NIDEAU DE DIFFICULTÉ",
		"SÉLECTIONNEZ UNA CATÉGORIE",
		"Ecrivez votre prénom\npour conserver votre note",
		"Votre prénom",
		"(introduisez votre prénom pour continuer)",
		"Scène",
		"Dialogue",
		"Record",
		"Record en cours",
		"Play",
		"Stop",
		"Sauver",
		"Effacer",
		"Audio original",
		"Audio personnalisé",
		"Sélection de la piste",
		"Piste",
		"Scène",
		"NOUVEAU!"

		};
		
		/// <summary>
		/// Catalan interface labels, in the same slot order as the other three label arrays. The
		/// "//Recording UI" marker is a comment inside the initializer and adds no element; the
		/// recording group that follows occupies the same slots as the recording group in the other
		/// arrays. Among the five tables, only LANGUAGES refers to this array.
		/// </summary>
		private static readonly string[] LANG_CA = new string[]{
		"La Monedeta, un món de sons i ritmes.",
		"Configuració",
		"Rànquing",
		"by Sunny Owl (Baby Collection)",
		"Continuar",
		"Per a pares",
		"JOCS",
		"Llengua",
		"Edat",
		"Seleccionar",
		"pàina",
		"Sigues el protagonista",
		"Smile",
		"&",
		"Read",
		"De 2 a 5 anys",
		"De 6 a 8 anys",
		"Activar la música",
		"Activar el so",
		"Arrange & Smile",
		"Dress & Learn",
		"Memory & Learn",
		"Paint & Smile",
		"Play & Learn",
		"Mode de lectura",
		"Llegir i escoltar les locucions",
		"Llegir jo solament",
		"Interactivitat",
		"Activada",
		"Desactivada",
		"Escoltar música del conte",
		"Està segur que vols eliminar la interactivitat?\n (desactivarà reptes i animacions però podrá \nencara llegir el conte).",
		"SÍ",
		"NO",
		"Nivel: ",
		"Puntuació: ",
		"Niveles sin fallos: ",
		"2 parejas seguidas: ",
		"4 parejas seguidas: ",
		"TOTAL: ",
		"nou\nrècord!",
		"Informació",
		"Crèdits",
		"Instruccions",
		"Com funcionen les aplicacions de Sunny Owl? Quèots fer?",
		"Víeo explicatiu",
		"Com jugar",
		"Info",
		"Oscuro",
		"Naranja",
		"Foto",
		"Selecciona el teu personatge",
		"Grava la teva veu per personalitzar el conte",
		"Personatges",
		"Lliure",
		"Làinas",
		"Animales",
		"Frutas",
		"Instrumentos",
		"Profesiones",
		"Temps Lliure",
		"Banderes",
		"Verdures",
		"Personatges\nMàgics",
		"Bàsic",
		"Avançat",
		"NIVELL DE DIFICULTAT",
		"TRIA UNA CATEGORIA",
		"Escriu el teu nom\nper desar la teva puntuació",
		"El teu nom",
		"(escriu el teu nom per continuar)",
		//Recording UI
		"Escena",
		"Diáleg",
		"Gravar",
		"Gravant",
		"Escoltar",
		"Pausar",
		"Guardar",
		"Esborrar",
		"Àudio original",
		"Àudio personalitzat",
		"Tria un diàeg",
		"Diáleg",
		"Escena",
		"NOVETATS!"

		};
		
		
		/// <summary>
		/// Credits by language slot: slot 0 is English, slot 1 Spanish and slot 5 French, as the
		/// inline comment marks, while slots 6 and 10 reuse the Spanish array and the rest are
		/// null. Reading CREDITS[2] therefore yields null, so any code indexing this table must
		/// handle null slots. Static field initializers run in textual order, so this table must
		/// stay below the arrays it lists: if it were moved above CREDITS_EN, it would capture null
		/// for that slot.
		/// </summary>
		public static readonly string[][] CREDITS = new string[][] {
			CREDITS_EN,
			CREDITS_ES,
			null,
			null,
			null,
			CREDITS_FR,//Fr
			CREDITS_ES,
			null,
			null,
			null,
			CREDITS_ES
		};
		
		/// <summary>
		/// Help text by language slot, with the same layout as CREDITS: English at 0, Spanish at 1,
		/// 6 and 10, French at 5, and null elsewhere. Slots 1, 6 and 10 all refer to the one
		/// HOW_IT_WORKS_ES array rather than to separate copies.
		/// </summary>
		public static readonly string[][] HOW_IT_WORKS = new string[][] {
			HOW_IT_WORKS_EN,
			HOW_IT_WORKS_ES,
			null,
			null,
			null,
			HOW_IT_WORKS_FR,//Fr
			HOW_IT_WORKS_ES,
			null,
			null,
			null,
			HOW_IT_WORKS_ES
		};

		/// <summary>
		/// Interface labels by language slot. The layout matches the other tables, except that slot
		/// 10 gets the Catalan labels instead of the Spanish ones. For example, LANGUAGES[6][1] is
		/// "Ajustes" but LANGUAGES[10][1] is "Configuració". This table is the only one where slots
		/// 6 and 10 differ.
		/// </summary>
		public static readonly string[][] LANGUAGES = new string[][] {
			LANG_EN,
			LANG_ES,
			null,
			null,
			null,
			LANG_FR,//Fr
			LANG_ES,
			null,
			null,
			null,
			LANG_CA
		};
		
		/// <summary>
		/// Parents' letter by language slot, laid out like CREDITS: English at 0, Spanish at 1, 6
		/// and 10, French at 5, and null at the other seven slots. Because the letters differ in
		/// length, a caller has to use the chosen inner array's own Length.
		/// </summary>
		public static readonly string[][] FOR_PARENTS = new string[][] {
			FOR_PARENTS_EN,
			FOR_PARENTS_ES,
			null,
			null,
			null,
			FOR_PARENTS_FR,//Fr
			FOR_PARENTS_ES,
			null,
			null,
			null,
			FOR_PARENTS_ES
		};
		
		
		/// <summary>
		/// Spanish share messages. Each language has three of these strings, and SOCIAL_NETWORKS
		/// groups them into one row per language.
		/// </summary>
		private static readonly string FB_ES ="¡Con las apps de Sunny Owl no solo disfrutan mis hijos!";
		/// <summary>
		/// All of the TW_ strings are written entirely in capitals, so a text component shows them
		/// that way without any case conversion.
		/// </summary>
		private static readonly string TW_ES = "LAS APPS DE SUNNY OWL SON PERFECTAS PARA PASAR UN RATO DIVERTIDO EN FAMILIA";
		/// <summary>
		/// The EMAIL_ strings end with a link after a colon. The link appears inside the message
		/// text itself rather than being stored separately, so changing it means editing all three
		/// EMAIL_ strings.
		/// </summary>
		private static readonly string EMAIL_ES = "Me he acordado de ti y he pensado que las apps de Sunny Owl te podrían interesar, échale un ojo: http://www.sunnyowl.example";
		
		/// <summary>
		/// English share messages. These three strings fill the English row at slot 0 and are used
		/// a second time in the row at slot 8.
		/// </summary>
		private static readonly string FB_EN ="Not only my kids enjoy the apps from Sunny Owl!";
		private static readonly string TW_EN = "SUNNY OWL APPS ARE PERFECT TO HAVE A GOOD TIME WITH THE FAMILY";
		private static readonly string EMAIL_EN = "I was thinking about you and realized that maybe you'd be interested in the apps by Sunny Owl, take a look: http://www.sunnyowl.example";
		
		
		
		/// <summary>
		/// The French fields are declared in TW_, FB_, EMAIL_ order, but the French row in
		/// SOCIAL_NETWORKS still lists FB_FR first. Declaration order here therefore only matters
		/// in that these fields must come before that table.
		/// </summary>
		private static readonly string TW_FR = "LES APPS DE SUNNY OWL SONT PARFAITES POUR AVOIR DES MOMENTS AMUSANTS EN FAMILLE.";
		private static readonly string FB_FR ="Avec les apps de Sunny Owl non seulement mes enfants s'amusent";
		private static readonly string EMAIL_FR ="J'ai pensé à toi et je trouve que les apps de Sunny Owl pourraient t'intéresser. Jette un coup d'oeil!: http://www.sunnyowl.example";

		/// <summary>
		/// Share messages by language slot. Each row holds exactly three strings in FB_, TW_,
		/// EMAIL_ order, so position 0 of any row is its FB_ string. The slot layout differs from
		/// the other four tables: slot 8 holds an English row where those tables hold null. Slots
		/// 1, 6 and 10 each get their own new row built from the same Spanish strings, so they are
		/// three distinct arrays with equal contents. Like the other tables, this one must stay
		/// below the fields it reads, or their slots would capture null.
		/// </summary>
		public static readonly string[][] SOCIAL_NETWORKS = new string[][] {
			new string[]{FB_EN,TW_EN,EMAIL_EN},//Inglesa
			new string[]{FB_ES,TW_ES,EMAIL_ES},//Castellano
			null,
			null,
			null,
			new string[]{FB_FR,TW_FR,EMAIL_FR},//FR
			new string[]{FB_ES,TW_ES,EMAIL_ES},
			null,
			new string[]{FB_EN,TW_EN,EMAIL_EN},
			null,
			new string[]{FB_ES,TW_ES,EMAIL_ES}
		};
		



		/// <summary>
		/// Each getter returns the shared static table itself, not a copy. readonly only stops the
		/// field from being reassigned; a write into an element of the returned arrays would change
		/// what every later caller sees.
		/// </summary>
		protected override string[][] GetArrayHowItWorks() {
			return HOW_IT_WORKS;
		}
		/// <summary>
		/// Returns the credits table, whose slots 2 to 4 and 7 to 9 are null.
		/// </summary>
		protected override string[][] GetArrayCredits() {
			return CREDITS;
		}
		/// <summary>
		/// Returns the label table. In it, slot 10 resolves to the Catalan labels rather than the
		/// Spanish ones.
		/// </summary>
		protected override string[][] GetArrayLanguages() {
			return LANGUAGES;
		}
		/// <summary>
		/// Returns the parents' letter table. Its inner arrays differ in length between languages.
		/// </summary>
		protected override string[][] GetArrayForParents() {
			return FOR_PARENTS;
		}
		/// <summary>
		/// Returns the share table, whose rows are fixed three-string groups rather than sequences
		/// of display lines. Slot 8 is non-null here, unlike in the other tables.
		/// </summary>
		protected override string[][] GetSocialNetworksShare() {
			return SOCIAL_NETWORKS;
		}
	}
}
